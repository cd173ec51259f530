using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace torteZa.Tests
{
    /// <summary>Reaching a form's designer fields, and getting past the modal windows its code opens.</summary>
    internal static class Ui
    {
        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>Runs the message loop (awaits, timers, Invoke) until done() holds, for at most 20 s.</summary>
        public static void PumpUntil(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed < TimeSpan.FromSeconds(20))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done(), "timed out");
        }

        /// <summary>
        /// From a timer, answers each modal window (message box or file dialog) that opens: notes its message,
        /// types the file name into a file dialog when one is given, and clicks the named button, else the
        /// window's accept button.
        /// </summary>
        public sealed class DialogAnswerer : IDisposable
        {
            public readonly List<string> Messages = new List<string>();
            public readonly List<string> Captions = new List<string>();
            private readonly HashSet<Form> answered = new HashSet<Form>();
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            private readonly string button;
            private readonly string fileName;

            public DialogAnswerer(string button = "OK", string fileName = null)
            {
                this.button = button;
                this.fileName = fileName;
                timer.Tick += (s, e) => AnswerOpenDialogs();
                timer.Start();
            }

            private void AnswerOpenDialogs()
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    if (!answered.Add(dialog)) continue;
                    // Mono's message box draws its text itself and keeps it in this field.
                    var text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog);
                    Messages.Add((string)text ?? dialog.Text);
                    Captions.Add(dialog.Text);
                    if (fileName != null)
                        foreach (var box in dialog.Controls.OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDown))
                            box.Text = fileName;
                    var target = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == button)
                        ?? dialog.AcceptButton ?? dialog.Controls.OfType<Button>().First();
                    target.PerformClick();
                }
            }

            public void Dispose() => timer.Dispose();
        }
    }
}
