/*
 * Plays whole score games by typing each problem and answers the end dialog with a name. It then
 * checks the ranking message, the saved board and the ranking view. Games run for ten problems, as
 * the loop that stops at "問題 10/10" shows.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TenkyTrainer2.Tests
{
    public class ScoreGameFormTests : FormDriver
    {
        // Types the rest of a started game; returns the text of the dialog at the end.
        private static string PlayToTheEnd(Form form, string name)
        {
            while (!Find<Label>(form, "lblQuestion").Text.StartsWith("問題 10/10")) Type(form, Problem(form));
            // The last problem is typed inside Answer because finishing it opens the name dialog
            // modally, and typing it outside would block.
            string last = Problem(form);
            return Answer(() => Type(form, last), name);
        }

        [Fact]
        public void AFinishedGameIsRankedNamedSavedAndListed()
        {
            var form = Open<ScoreGameForm>();
            Press(form, Keys.S);
            Type(form, Problem(form));
            // One correct answer already lifts the score above zero.
            Assert.True(double.Parse(Find<Label>(form, "lblScoreValue").Text) > 0);

            string dialog = PlayToTheEnd(form, "Tanaka");

            Assert.StartsWith("1位ランクイン！", dialog);
            Assert.Equal("Tanaka", ScoreBoard.Load().NumberOnly.Single().Name);
            Assert.Contains("Tanaka", Find<TextBox>(form, "txtReport").Text);

            // S on the ranking starts the next game in view.
            Press(form, Keys.S);
            Assert.False(Find<TextBox>(form, "txtReport").Visible);
        }

        [Fact]
        public void ABlankNameIsSavedAsNanashiAndALongNameIsCutToTen()
        {
            var form = Open<ScoreGameForm>();
            Press(form, Keys.S);
            PlayToTheEnd(form, "");
            // D2 switches the game to the arithmetic table, as the second name saved under
            // Arithmetic shows.
            Press(form, Keys.D2);
            Press(form, Keys.S);
            PlayToTheEnd(form, "ABCDEFGHIJKLMN");

            var board = ScoreBoard.Load();
            Assert.Equal("名無し", board.NumberOnly.Single().Name);
            // The fourteen-character name is saved as its first ten characters.
            Assert.Equal("ABCDEFGHIJ", board.Arithmetic.Single().Name);
        }

        [Fact]
        public void WithTenBetterScoresSavedTheGameIsOutOfRankAndNothingIsAdded()
        {
            var board = new ScoreBoard();
            // Ten entries at 100000 fill the table, so a game scoring below that is inserted
            // eleventh and trimmed away.
            for (int i = 0; i < 10; i++) board.AddNumberOnly(new ScoreEntry { Name = "Best", Score = 100000 });
            board.Save();

            var form = Open<ScoreGameForm>();
            Press(form, Keys.S);

            Assert.Equal("残念ながらランク外です", PlayToTheEnd(form, "Tanaka"));
            Assert.All(ScoreBoard.Load().NumberOnly, e => Assert.Equal("Best", e.Name));
        }

        [Fact]
        public void COpensTheRankingAndOneClickOnTheRankingButtonClosesIt()
        {
            var form = Open<ScoreGameForm>();
            var button = Find<Button>(form, "btnShowRanking");
            Press(form, Keys.C);
            Assert.True(Find<TextBox>(form, "txtReport").Visible);
            Assert.Equal("閉じる 'C'", button.Text);

            // A single click closes the ranking that C opened and restores the button text.
            button.PerformClick();

            Assert.False(Find<TextBox>(form, "txtReport").Visible);
            Assert.Equal("順位表示 'C'", button.Text);
        }
    }
}
