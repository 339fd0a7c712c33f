/*
 * Test harness that gives BackupForm a temporary config tree and answers the message boxes it
 * opens. The constructor creates the folders, points XDG_CONFIG_HOME at them, builds the form and
 * starts a timer. Answer queues the replies, runs the action, then pumps messages while the timer
 * hands each visible box the next queued reply. Helpers read and write profile files and run 7z
 * directly, and Dispose removes the whole temporary tree.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace BackupThunderbird.Tests
{
    /// <summary>
    /// Drives BackupForm as a user would, with a made-up profile folder under a temporary
    /// XDG_CONFIG_HOME, answering the boxes it shows (under Mono they are forms too).
    /// </summary>
    class FormDriver : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public readonly string Profile;
        public readonly BackupForm Form;
        public readonly List<string> Boxes = new List<string>();
        readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public FormDriver(bool withProfile = true)
        {
            Profile = Path.Combine(Root, "config", "Thunderbird");
            // With withProfile false only Root is made, so the Thunderbird folder does not exist
            // and the form sees no profile.
            Directory.CreateDirectory(withProfile ? Profile : Root);
            // This is set before the form is built and is process-wide, so each driver redirects
            // every later lookup of the variable.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Form = new BackupForm();
            // This Windows Forms timer ticks only while messages are pumped, which happens in the
            // loop in Answer.
            timer.Interval = 50;
            timer.Tick += AnswerBoxes;
            timer.Start();
        }

        public T Get<T>(string name) where T : Control
        {
            // Single throws when the name matches no control or more than one.
            return (T)Form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Does the action, answers the boxes that follow in order (OK or Cancel), and pumps
        /// messages until all are answered and the form's controls are enabled again.
        /// </summary>
        public List<string> Do(Action action, params DialogResult[] replies)
        {
            return Answer(action, replies.Select(reply => (Action<Form>)(box => box.DialogResult = reply)).ToArray());
        }

        public List<string> Answer(Action action, params Action<Form>[] replies)
        {
            // The same list is cleared and returned on every call, so a caller holding an earlier
            // result sees it change.
            Boxes.Clear();
            foreach (Action<Form> reply in replies)
            {
                answers.Enqueue(reply);
            }

            action();
            Stopwatch waited = Stopwatch.StartNew();
            // Replies alone are not enough to stop: the loop also waits until no other form is
            // visible and backupButton is enabled again.
            while (answers.Count > 0 || Others().Any() || !Get<Button>("backupButton").Enabled)
            {
                if (waited.Elapsed > TimeSpan.FromSeconds(60))
                {
                    throw new TimeoutException("Still waiting; boxes so far: " + string.Join(" | ", Boxes));
                }

                // DoEvents runs the timer ticks and any callbacks posted to this thread, such as
                // the progress and finish posts from SevenZipProgram.Begin.
                Application.DoEvents();
                Thread.Sleep(10);
            }

            return Boxes;
        }

        public List<string> Click(string button, params DialogResult[] replies)
        {
            return Do(() => Get<Button>(button).PerformClick(), replies);
        }

        IEnumerable<Form> Others()
        {
            return Application.OpenForms.Cast<Form>().Where(form => form != Form && form.Visible).ToArray();
        }

        void AnswerBoxes(object sender, EventArgs e)
        {
            foreach (Form box in Others())
            {
                // Mono's message box keeps its text in a field of its own.
                FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                // Each box is logged as its title, a colon, and its message text, or an empty
                // string when the field is absent.
                Boxes.Add(box.Text + ": " + (text == null ? "" : text.GetValue(box)));

                // A box nobody expected is cancelled, and shows in Boxes.
                if (answers.Count > 0)
                {
                    // Replies are used in the order boxes are found, so the first queued reply
                    // answers the first box.
                    answers.Dequeue()(box);
                }
                else
                {
                    box.DialogResult = DialogResult.Cancel;
                }
            }
        }

        public static IEnumerable<Control> Descendants(Control parent)
        {
            // This is a depth-first walk in which each child comes before its own descendants.
            return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }

        public void Write(string name, string text)
        {
            string path = Path.Combine(Profile, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        public string Read(string name)
        {
            string path = Path.Combine(Profile, name);
            // A missing file gives null, so tests can check that a file is absent.
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        /// <summary>
        /// Runs the 7z program, answering no prompt; returns its exit code and output.
        /// </summary>
        public static int SevenZip(string arguments, out string output)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("7z", arguments);
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardInput = true;
            startInfo.RedirectStandardOutput = true;
            using (Process process = Process.Start(startInfo))
            {
                // Closing input makes a password prompt end at once. Standard error is not
                // redirected, so only standard output is returned.
                process.StandardInput.Close();
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        public void Dispose()
        {
            timer.Dispose();
            Form.Dispose();
            Directory.Delete(Root, true);
        }
    }
}
