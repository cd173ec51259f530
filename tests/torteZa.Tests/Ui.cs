using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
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

        /// <summary>
        /// While alive, sends the forms' await continuations to a queue that PumpUntil runs on the test's
        /// thread. Under xunit's context they would run on another thread (and xunit would wait for every
        /// async handler to end), and Mono's forms context sends them to the thread that first made one.
        /// Made inside the test method; disposing it puts xunit's context back and drops what is left.
        /// </summary>
        public static IDisposable UseFormsContext()
        {
            // Otherwise every control created (a message box, say) puts Mono's context back.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            return active = new PumpedContext(SynchronizationContext.Current);
        }

        private static PumpedContext active;

        private sealed class PumpedContext : SynchronizationContext, IDisposable
        {
            private readonly SynchronizationContext previous;
            private readonly ConcurrentQueue<Action> work = new ConcurrentQueue<Action>();

            public PumpedContext(SynchronizationContext previous)
            {
                this.previous = previous;
                SetSynchronizationContext(this);
            }

            public override void Post(SendOrPostCallback d, object state) => work.Enqueue(() => d(state));

            public void RunPending()
            {
                while (work.TryDequeue(out var next)) next();
            }

            public void Dispose()
            {
                SetSynchronizationContext(previous);
                active = null;
            }
        }

        /// <summary>Every control inside c, at any depth.</summary>
        public static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        /// <summary>Runs the message loop (timers, Invoke) and the awaits' continuations until done() holds, for at most 20 s.</summary>
        public static void PumpUntil(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed < TimeSpan.FromSeconds(20))
            {
                Application.DoEvents();
                active?.RunPending();
                Thread.Sleep(10);
            }
            Assert.True(done(), "timed out");
        }

        /// <summary>
        /// From a timer, answers each modal window (message box or file dialog) that opens: notes its message,
        /// types the file name into a file dialog when one is given, and clicks the named button, else the
        /// window's accept button (a window with no button is closed).
        /// </summary>
        public sealed class DialogAnswerer : IDisposable
        {
            public readonly List<string> Messages = new List<string>();
            /// <summary>The captions of the message boxes alone.</summary>
            public readonly List<string> Captions = new List<string>();
            /// <summary>What is typed into the next file dialog.</summary>
            public string FileName;
            /// <summary>Called with each dialog before it is answered.</summary>
            public Action<Form> Inspect;
            /// <summary>
            /// When set, answers each window that is neither a message box nor a file dialog, run from the
            /// window's own message loop so that the message boxes it opens are answered too.
            /// </summary>
            public Action<Form> Handle;
            private readonly HashSet<Form> answered = new HashSet<Form>();
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            private readonly string button;

            // Mono's file dialog spins when the folder it starts in, the desktop, is missing, as it is on a
            // fresh machine.
            static DialogAnswerer() => Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop, Environment.SpecialFolderOption.DoNotVerify));

            public DialogAnswerer(string button = "OK", string fileName = null)
            {
                this.button = button;
                FileName = fileName;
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
                    if (text != null)
                        Captions.Add(dialog.Text);
                    Inspect?.Invoke(dialog);
                    var fileBoxes = All(dialog).OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDown).ToList();
                    if (text == null && fileBoxes.Count == 0 && Handle != null)
                    {
                        dialog.BeginInvoke(Handle, dialog);
                        continue;
                    }
                    if (FileName != null)
                        foreach (var box in fileBoxes)
                            box.Text = FileName;
                    var buttons = All(dialog).OfType<Button>().ToList();
                    var target = buttons.FirstOrDefault(b => b.Text.Replace("&", "") == button) ?? dialog.AcceptButton ?? buttons.FirstOrDefault();
                    if (target != null) target.PerformClick(); else dialog.Close();
                }
            }

            public void Dispose() => timer.Dispose();
        }
    }
}
