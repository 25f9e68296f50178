/*
 * Drives survival runs. A miss ends the run and offers the count reached and the time to the
 * ranking. Full-width digits are accepted as answers, and C toggles a report that lists both
 * survival tables.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TenkyTrainer2.Tests
{
    public class SurvivalFormTests : FormDriver
    {
        [Fact]
        public void AMissAfterTwoProblemsEndsTheRunAndSavesWhatWasReached()
        {
            var form = Open<SurvivalForm>();
            Press(form, Keys.S);
            Type(form, Problem(form));
            Type(form, Problem(form));
            string third = Problem(form);

            // The miss is typed inside Answer because ending the run opens the name dialog
            // modally.
            string dialog = Answer(() => Type(form, Other(third[0])), "Suzuki");

            // Two problems cleared before the miss give a reached count of 2.
            Assert.StartsWith("1位ランクイン！\n到達問題数 2 問", dialog);
            var saved = ScoreBoard.Load().SurvivalNumberOnly.Single();
            Assert.Equal("Suzuki", saved.Name);
            Assert.Equal(2, saved.SurvivalReached);
            Assert.True(saved.SurvivalTime > 0);
        }

        [Fact]
        public void AProblemEnteredInFullWidthDigitsIsAnswered()
        {
            var form = Open<SurvivalForm>();
            Press(form, Keys.S);
            var box = Find<TextBox>(form, "txtInput");

            // Shifts each ASCII digit to the matching full-width digit starting at U+FF10; setting
            // Text in one go, with no key events, must still count as an answer.
            box.Text = new string(Problem(form).Select(c => (char)(c - '0' + '０')).ToArray());

            // The counter moved to problem 2 of 50 and the box was cleared.
            Assert.StartsWith("問題 2/50\r\n", Find<Label>(form, "lblQuestion").Text);
            Assert.Equal("", box.Text);
        }

        [Fact]
        public void AMissOnTheFirstProblemIsOutOfRankAndTheRankingListsBothTables()
        {
            var board = new ScoreBoard();
            board.AddSurvivalNumberOnly(new ScoreEntry { Name = "Sato", SurvivalReached = 4, SurvivalTime = 30 });
            board.AddSurvivalArithmetic(new ScoreEntry { Name = "Ito", SurvivalReached = 3, SurvivalTime = 25 });
            board.Save();
            var form = Open<SurvivalForm>();
            var report = Find<TextBox>(form, "txtReport");
            Press(form, Keys.D2);
            Press(form, Keys.S);

            // A run that reaches nothing is reported as out of rank even though each table holds
            // only one entry, and neither saved table changes.
            string dialog = Answer(() => Type(form, Other(Problem(form)[0])), "Suzuki");

            Assert.Equal("残念ながらランク外です", dialog);
            var saved = ScoreBoard.Load();
            Assert.Equal("Sato", saved.SurvivalNumberOnly.Single().Name);
            Assert.Equal("Ito", saved.SurvivalArithmetic.Single().Name);

            // C toggles the report, so it was already showing once the run ended.
            Press(form, Keys.C);
            Assert.False(report.Visible);
            Press(form, Keys.C);
            Assert.True(report.Visible);
            Assert.Matches(@"サバイバル \(数字のみ\) =+\r?\n1\. +Sato +4問 +30秒", report.Text);
            Assert.Matches(@"サバイバル \(四則演算つき\) =+\r?\n1\. +Ito +3問 +25秒", report.Text);

            // S on the ranking starts the next run in view.
            Press(form, Keys.S);
            Assert.False(report.Visible);
        }
    }
}
