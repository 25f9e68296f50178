/*
 * Plays three 4-digit practice problems to the end and checks that a wrong first key is refused
 * without reaching the box. It then checks that R restores 10 problems, 6 digits and numbers only,
 * and that typing is refused until S starts again.
 */
using System.Windows.Forms;
using Xunit;

namespace TenkyTrainer2.Tests
{
    public class PracticeFormTests : FormDriver
    {
        [Fact]
        public void EachProblemTypedWholeLeadsToTheEndAndResetRefusesKeysUntilANewStart()
        {
            var form = Open<PracticeForm>();
            var count = Find<ComboBox>(form, "cmbQ");
            var digits = Find<ComboBox>(form, "cmbDigit");
            var label = Find<Label>(form, "lblQuestion");
            var box = Find<TextBox>(form, "txtInput");
            count.SelectedIndex = 2;  // 3 問
            digits.SelectedIndex = 3; // 4 桁
            Press(form, Keys.Enter);

            for (int q = 1; q <= 3; q++)
            {
                Assert.StartsWith($"問題 {q}\r\n", label.Text);
                string problem = Problem(form);
                Assert.Equal(4, problem.Length);
                // Other returns a digit unlike the expected first character, so the form must
                // refuse it and leave the box empty.
                Type(form, Other(problem[0]));
                Assert.Equal("", box.Text);
                Type(form, problem);
            }
            Assert.Equal("すべての問題が完了しました！", label.Text);
            Assert.False(box.Enabled);

            Press(form, Keys.R);
            Assert.Equal(10, count.SelectedItem);
            Assert.Equal(6, digits.SelectedItem);
            Assert.True(Find<RadioButton>(form, "optNumberOnly").Checked);
            // After R no session is running, so the key is refused.
            Type(form, "1");
            Assert.Equal("", box.Text);

            Press(form, Keys.S);
            Assert.StartsWith("問題 1\r\n", label.Text);
            Assert.Equal(6, Problem(form).Length);
        }
    }
}
