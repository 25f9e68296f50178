using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TenkyTrainer2.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: keys go through the forms' own handlers and
    /// dialogs are answered. Each test gets its own user data folder and closes the forms it left.
    /// </summary>
    public abstract class FormDriver : IDisposable
    {
        private readonly string dataFolder = Path.Combine(Path.GetTempPath(), "tenky-tests-" + Guid.NewGuid().ToString("N"));

        static FormDriver()
        {
            // The forms beep on a refused key. Where ALSA finds no sound card, Mono's beep loops for
            // ever on a thread-pool thread and starves the test host; a null device lets it end.
            string alsa = Path.Combine(Path.GetTempPath(), "tenky-tests-alsa.conf");
            File.WriteAllText(alsa, "</usr/share/alsa/alsa.conf>\npcm.!default { type null }\n");
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", alsa);
        }

        protected FormDriver()
        {
            // Mono's ApplicationData folder is $XDG_CONFIG_HOME.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dataFolder);
        }

        public void Dispose()
        {
            CloseForms();
            if (Directory.Exists(dataFolder)) Directory.Delete(dataFolder, true);
        }

        protected static void CloseForms()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
        }

        protected static T Open<T>() where T : Form, new()
        {
            var form = new T();
            form.Show();
            return form;
        }

        protected static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        // A key as the form sees it first (KeyPreview): S, R, B, C, F, Enter, 1, 2.
        protected static void Press(Form form, Keys key)
        {
            Raise(form, "OnKeyDown", new KeyEventArgs(key));
        }

        // Characters typed at the end of txtInput; a key the form refuses never reaches the text.
        protected static void Type(Form form, string keys)
        {
            var box = Find<TextBox>(form, "txtInput");
            foreach (char c in keys)
            {
                var press = new KeyPressEventArgs(c);
                box.SelectionStart = box.TextLength;
                Raise(box, "OnKeyPress", press);
                if (!press.Handled) box.AppendText(c.ToString());
            }
        }

        // The problem on screen: lblQuestion's second line reads "{problem} を打て".
        protected static string Problem(Form form)
        {
            string line = Find<Label>(form, "lblQuestion").Text.Split('\n')[1];
            return line.Substring(0, line.IndexOf(" を打て", StringComparison.Ordinal));
        }

        // A digit that is not the one expected.
        protected static string Other(char expected)
        {
            return expected == '1' ? "2" : "1";
        }

        // Runs action and answers the modal dialog it opens, typing input into its box if given.
        // Returns the dialog's text, or null when no dialog opened.
        protected static string Answer(Action action, string input = null)
        {
            string seen = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (dialog == null) return;
                    timer.Stop();
                    seen = DialogText(dialog);
                    TextBox box = dialog.Controls.OfType<TextBox>().FirstOrDefault();
                    if (box != null && input != null) box.Text = input;
                    ((Button)dialog.AcceptButton).PerformClick();
                };
                timer.Start();
                action();
            }
            return seen;
        }

        // Mono's MessageBox draws its text itself; InputBox shows its prompt in a Label.
        private static string DialogText(Form dialog)
        {
            FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return (string)text?.GetValue(dialog) ?? string.Join("\n", dialog.Controls.OfType<Label>().Select(l => l.Text));
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }
    }
}
