/*
 * Plays a two-problem weak-point session with one planted miss. It checks the report's accuracy,
 * missed-character and missed-problem sections, then reviews the missed problem with F until none
 * remain.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TenkyTrainer2.Tests
{
    public class WeakPointFormTests : FormDriver
    {
        [Fact]
        public void AMissIsReportedAndItsProblemIsReviewedUntilTypedCleanly()
        {
            var form = Open<WeakPointForm>();
            var report = Find<TextBox>(form, "txtReport");
            Find<ComboBox>(form, "cmbQ").SelectedIndex = 1; // 2 問
            Press(form, Keys.S);

            string first = Problem(form);
            // Types the first character correctly, a wrong key for the second, then the rest from
            // index 1, so the problem still completes.
            Type(form, first.Substring(0, 1));
            Type(form, Other(first[1]));
            Type(form, first.Substring(1));
            Type(form, Problem(form));

            Assert.True(report.Visible);
            // 91.67% is 11/12 rounded to two places.
            Assert.Contains("正答率: 91.67%", report.Text);
            Assert.Equal($"{first[1]} : 1回", Section(report.Text, "間違えた文字"));
            Assert.Equal($"{first[0]} : 1回", Section(report.Text, "この文字のあとに間違えた("));
            Assert.Equal(first, Section(report.Text, "間違えた問題"));

            // F replays only the missed problems, which here means the first one as problem 1 of
            // 1.
            Press(form, Keys.F);
            Assert.StartsWith("問題 1/1\r\n", Find<Label>(form, "lblQuestion").Text);
            Assert.Equal(first, Problem(form));
            Type(form, first);
            // Typing the problem cleanly removes it from the missed list.
            Assert.Equal("なし", Section(report.Text, "間違えた問題"));

            Assert.Equal("復習する問題がありません。", Answer(() => Press(form, Keys.F)));
            Assert.True(report.Visible);

            // S on the report starts the next session in view, and it takes answers.
            Press(form, Keys.S);
            Assert.False(report.Visible);
            Type(form, Problem(form));
            Assert.StartsWith("問題 2/2\r\n", Find<Label>(form, "lblQuestion").Text);
        }

        // The lines under the heading that contains the given words, up to the next blank line.
        private static string Section(string report, string heading)
        {
            var lines = report.Replace("\r", "").Split('\n').ToList();
            // A missing heading gives -1 + 1 = 0, so the section is then read from the top of the
            // report.
            int start = lines.FindIndex(l => l.Contains(heading)) + 1;
            return string.Join("\n", lines.Skip(start).TakeWhile(l => l != ""));
        }
    }
}
