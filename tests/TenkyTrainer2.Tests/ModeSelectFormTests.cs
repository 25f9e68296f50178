/*
 * Clicks each mode button on a fresh menu and checks that the mode form shows with a background
 * image while the menu hides. It then checks that the form's back button closes it and brings up a
 * visible menu.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TenkyTrainer2.Tests
{
    public class ModeSelectFormTests : FormDriver
    {
        [Fact]
        public void EachModeButtonOpensItsFormAndItsBackButtonBringsAMenu()
        {
            var modes = new[]
            {
                Tuple.Create("btnPractice", typeof(PracticeForm)),
                Tuple.Create("btnWeakPoint", typeof(WeakPointForm)),
                Tuple.Create("btnScoreGame", typeof(ScoreGameForm)),
                Tuple.Create("btnSurvival", typeof(SurvivalForm)),
            };
            foreach (var mode in modes)
            {
                var menu = Open<ModeSelectForm>();
                Find<Button>(menu, mode.Item1).PerformClick();

                Form opened = Application.OpenForms.Cast<Form>().Single(f => f.GetType() == mode.Item2);
                Assert.True(opened.Visible);
                Assert.NotNull(Find<PictureBox>(opened, "imgBackground").Image);
                Assert.False(menu.Visible);

                Find<Button>(opened, "btnBack").PerformClick();
                Assert.DoesNotContain(opened, Application.OpenForms.Cast<Form>());
                // The original menu stays hidden, so this needs a different, visible
                // ModeSelectForm.
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is ModeSelectForm && f != menu && f.Visible);

                // Disposing every form before the next round keeps the Single lookup down to one
                // form of each type.
                CloseForms();
            }
        }
    }
}
