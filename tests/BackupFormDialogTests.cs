/*
 * Drives the form's side controls: the password check boxes, the save and open file dialogs, and
 * the link. Each test opens a form with Start from the other part of this class and disposes the
 * driver when done. Answer runs an action while a callback handles the modal box or dialog it
 * raises, and Choose builds such a callback for file dialogs. The link test redirects standard
 * output at the descriptor level, so a process started by the form writes into a file that the
 * test then reads.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BackupThunderbird.Tests
{
    public partial class BackupFormTests
    {
        [Fact]
        public void PasswordBoxesFollowTheirCheckBoxes()
        {
            using (FormDriver driver = Start())
            {
                CheckBox encrypt = driver.Get<CheckBox>("passwordCheckBox1");
                TextBox password = driver.Get<TextBox>("passwordTextBox1");
                string archive = Path.Combine(driver.Root, "backup.bak");
                driver.Get<TextBox>("backupTextBox").Text = archive;

                encrypt.Checked = true;
                Assert.True(password.Enabled);
                password.Text = "typed";

                // While the job runs, up to its last box, the controls are disabled and the password kept.
                bool enabledDuringJob = true;
                // The callback runs while the job's final box is still open, so it sees the
                // controls as they stand mid-job; replying OK lets the job finish.
                driver.Answer(() => driver.Get<Button>("backupButton").PerformClick(), box =>
                {
                    enabledDuringJob = encrypt.Enabled || password.Enabled || driver.Get<Button>("browseButton").Enabled || password.Text != "typed";
                    box.DialogResult = OK;
                });
                Assert.False(enabledDuringJob);
                Assert.True(password.Enabled);
                Assert.Equal("typed", password.Text);
                string listing;
                // Listing with no password has to fail, which shows the headers are encrypted,
                // while testing with the typed password has to succeed.
                Assert.NotEqual(0, FormDriver.SevenZip("l \"" + archive + "\"", out listing));
                Assert.Equal(0, FormDriver.SevenZip("t -ptyped \"" + archive + "\"", out listing));

                encrypt.Checked = false;
                Assert.False(password.Enabled);
                Assert.Equal("", password.Text);
                encrypt.Checked = true;
                // Unticking emptied the password, so this backup stores a plain archive; the two
                // OK replies answer the overwrite question for the existing file and then the
                // finished box.
                driver.Click("backupButton", OK, OK);
                Assert.Equal(0, FormDriver.SevenZip("l \"" + archive + "\"", out listing));

                CheckBox decrypt = driver.Get<CheckBox>("passwordCheckBox2");
                TextBox password2 = driver.Get<TextBox>("passwordTextBox2");
                decrypt.Checked = true;
                Assert.True(password2.Enabled);
                password2.Text = "typed";
                decrypt.Checked = false;
                Assert.False(password2.Enabled);
                Assert.Equal("", password2.Text);
            }
        }

        /// <summary>
        /// Types the path into the one editable combo box and presses whichever of Save or Open the
        /// dialog shows, so one helper serves both dialogs.
        /// </summary>
        static Action<Form> Choose(string path)
        {
            return dialog =>
            {
                FormDriver.Descendants(dialog).OfType<ComboBox>().Single(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                FormDriver.Descendants(dialog).OfType<Button>().Single(button => button.Text == "Save" || button.Text == "Open").PerformClick();
            };
        }

        [Fact]
        public void SaveAsAndBrowseFillTheirBoxes()
        {
            using (FormDriver driver = Start())
            {
                string archive = Path.Combine(driver.Root, "chosen.bak");
                driver.Answer(() => driver.Get<Button>("saveButton").PerformClick(), Choose(archive));
                Assert.Equal(archive, driver.Get<TextBox>("backupTextBox").Text);

                File.WriteAllText(archive, "");
                driver.Answer(() => driver.Get<Button>("browseButton").PerformClick(), Choose(archive));
                Assert.Equal(archive, driver.Get<TextBox>("restoreTextBox").Text);
            }
        }

        /// <summary>
        /// dup and dup2 from the C library copy file descriptors, letting the test point descriptor
        /// 1 at a file and later put the saved one back.
        /// </summary>
        [DllImport("libc")]
        static extern int dup(int fd);

        [DllImport("libc")]
        static extern int dup2(int fd, int to);

        /// <summary>
        /// Enter on the focused link, as Mono's LinkLabel handles it: without a window manager
        /// no window is active, so SendKeys reaches none.
        /// </summary>
        static void PressEnter(LinkLabel link)
        {
            link.Focus();
            // OnKeyDown is not public, so reflection calls it directly with an Enter key event.
            typeof(LinkLabel).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(link, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        [Fact]
        public void TheLinkOpensItsAddress()
        {
            // Walks up from the test binaries' folder until a stubs/bin folder exists, then puts
            // it first on PATH, so a program the link starts is found there.
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs", "bin")))
            {
                stubs = Path.GetDirectoryName(stubs.TrimEnd(Path.DirectorySeparatorChar));
            }

            Environment.SetEnvironmentVariable("PATH", Path.Combine(stubs, "stubs", "bin") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            using (FormDriver driver = Start())
            {
                string printed = Path.Combine(driver.Root, "printed.txt");
                LinkLabel link = driver.Get<LinkLabel>("linkLabel");

                // The browser stand-in prints to the standard output it inherits: send it to a file.
                int output = dup(1);
                using (FileStream file = File.Create(printed))
                {
                    // Descriptor 1 now refers to the file while the link is pressed, so a process
                    // started then inherits it as standard output; the finally block restores the
                    // saved descriptor even if pressing throws.
                    dup2(file.SafeFileHandle.DangerousGetHandle().ToInt32(), 1);
                    try
                    {
                        driver.Do(() => PressEnter(link));
                    }
                    finally
                    {
                        dup2(output, 1);
                    }
                }

                // The started process runs on its own, so the test polls up to 100 times at 50 ms,
                // about five seconds, until the file has content.
                for (int i = 0; i < 100 && new FileInfo(printed).Length == 0; i++)
                {
                    Thread.Sleep(50);
                }

                Assert.Equal("http://" + link.Text + "\n", File.ReadAllText(printed));
            }
        }
    }
}
