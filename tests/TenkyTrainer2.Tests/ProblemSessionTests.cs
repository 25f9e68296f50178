/*
 * Checks ProblemSession on its own: the problem count, digits-only output, where arithmetic signs
 * may stand, and how the cursor behaves past the last problem.
 */
using System.Linq;
using Xunit;

namespace TenkyTrainer2.Tests
{
    public class ProblemSessionTests
    {
        [Fact]
        public void MakesTheCountAskedOfDigitsOnly()
        {
            var session = new ProblemSession(7, 5, false);

            Assert.Equal(7, session.Problems.Count);
            Assert.All(session.Problems, p => Assert.Matches("^[0-9]{5}$", p));
        }

        [Fact]
        public void ArithmeticSignsStandInsideNeverSideBySideAndAtLeastOneWhereThereIsRoom()
        {
            // With 400 problems it is very likely that each of the four signs turns up at least
            // once.
            var six = new ProblemSession(400, 6, true).Problems;

            Assert.All(six, p => Assert.Equal(6, p.Length));
            // first and last a digit, no two signs together, at least one sign
            Assert.All(six, p => Assert.Matches(@"^(?=.*[-+*/])[0-9]([-+*/]?[0-9])+$", p));
            Assert.All("+-*/", sign => Assert.Contains(six, p => p.Contains(sign)));
            // Three characters leave only the middle slot inside, so it always holds exactly one
            // sign.
            Assert.All(new ProblemSession(50, 3, true).Problems, p => Assert.Matches("^[0-9][-+*/][0-9]$", p));
            // Two characters leave no inner slot, so arithmetic mode still gives digits only.
            Assert.All(new ProblemSession(50, 2, true).Problems, p => Assert.Matches("^[0-9]{2}$", p));
        }

        [Fact]
        public void PastTheLastProblemThereIsNoCurrentOneAndMoveNextStaysFalse()
        {
            var session = new ProblemSession(2, 4, false);

            Assert.Equal(session.Problems[0], session.GetCurrentProblem());
            Assert.True(session.MoveNext());
            Assert.Equal(1, session.NowQ);
            Assert.Equal(session.Problems[1], session.GetCurrentProblem());
            Assert.False(session.MoveNext());
            Assert.Null(session.GetCurrentProblem());
            // A second MoveNext past the end still returns false and still leaves no current
            // problem.
            Assert.False(session.MoveNext());
            Assert.Null(session.GetCurrentProblem());
        }
    }
}
