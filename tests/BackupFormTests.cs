/*
 * Tests backup and restore end to end against a temporary profile, checking the message boxes, the
 * progress bars, the files on disk and the archives, read back with the 7z program. Start writes a
 * small profile with a preference file, a hidden lock file and a mailbox in a subfolder, then
 * shows the form. Backup and Restore fill a path box and a password pair, where a null password
 * leaves the check box clear, and then press the button.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BackupThunderbird.Tests
{
    // One class, so the tests run one at a time: each sets XDG_CONFIG_HOME for its form.
    public partial class BackupFormTests
    {
        const DialogResult OK = DialogResult.OK;
        const DialogResult Cancel = DialogResult.Cancel;

        /// <summary>
        /// The replies answer the boxes the form raises while it is being shown, such as the error
        /// that appears when no profile was written.
        /// </summary>
        static FormDriver Start(bool withProfile = true, params DialogResult[] replies)
        {
            FormDriver driver = new FormDriver(withProfile);
            if (withProfile)
            {
                driver.Write("prefs.js", "user_pref(\"mail.ok\", true);");
                driver.Write(".parentlock", "");
                driver.Write("Mail/Local Folders/Inbox", "From: a@b.example");
            }

            driver.Do(driver.Form.Show, replies);
            return driver;
        }

        static void Backup(FormDriver driver, string archive, string password)
        {
            driver.Get<TextBox>("backupTextBox").Text = archive;
            driver.Get<CheckBox>("passwordCheckBox1").Checked = password != null;
            driver.Get<TextBox>("passwordTextBox1").Text = password ?? "";
            // Exactly one box, the finished message, is expected, and the bar has to stand at 100
            // once the job ends.
            Assert.Equal(new[] { "Information: Finished, backup to " + archive + "." }, driver.Click("backupButton", OK));
            Assert.Equal(100, driver.Get<ProgressBar>("backupProgressBar").Value);
        }

        static string[] Restore(FormDriver driver, string archive, string password)
        {
            driver.Get<TextBox>("restoreTextBox").Text = archive;
            driver.Get<CheckBox>("passwordCheckBox2").Checked = password != null;
            driver.Get<TextBox>("passwordTextBox2").Text = password ?? "";
            // The two OK replies answer the confirmation question and then the result box,
            // finished or error; the texts are returned so each test checks its own.
            return driver.Click("restoreButton", OK, OK).ToArray();
        }

        [Fact]
        public void StartWarnsWhenTheProfileFolderIsMissing()
        {
            using (FormDriver driver = Start(false, OK))
            {
                Assert.Equal(new[] { "Error: Cannot find the profile folder of Thunderbird, program cannot work." }, driver.Boxes);
            }
        }

        [Fact]
        public void BackupWritesTheWholeProfileEncryptedAtTheTypedPath()
        {
            using (FormDriver driver = Start())
            {
                string archive = Path.Combine(driver.Root, "my backup.bak");
                Backup(driver, archive, "pass word");

                string listing;
                Assert.NotEqual(0, FormDriver.SevenZip("l \"" + archive + "\"", out listing));
                // With the password, the technical listing names each file by its path relative to
                // the profile, the hidden lock file and the nested mailbox included.
                Assert.Equal(0, FormDriver.SevenZip("l -slt \"-ppass word\" \"" + archive + "\"", out listing));
                Assert.Contains("Path = prefs.js\n", listing);
                Assert.Contains("Path = .parentlock\n", listing);
                Assert.Contains("Path = Mail/Local Folders/Inbox\n", listing);
                Assert.True(driver.Get<Button>("restoreButton").Enabled);
                Assert.True(driver.Get<TextBox>("backupTextBox").Enabled);

                // An existing file is replaced only when the user agrees.
                File.WriteAllText(archive, "old");
                // Cancel on the overwrite question must leave the old content untouched; OK then
                // OK replaces it with a fresh archive that tests good.
                Assert.Equal(new[] { "Confirm Message: The file \"" + archive + "\" already exists. Do you want to overwrite it?" }, driver.Click("backupButton", Cancel));
                Assert.Equal("old", File.ReadAllText(archive));
                driver.Click("backupButton", OK, OK);
                Assert.Equal(0, FormDriver.SevenZip("t \"-ppass word\" \"" + archive + "\"", out listing));
            }
        }

        [Fact]
        public void BackupWithoutANameOnlyAsksForOne()
        {
            using (FormDriver driver = Start())
            {
                Assert.Equal(new[] { "Information: Please select a new backup filename." }, driver.Click("backupButton", OK));
                // Only config remains in the root, so nothing was written beside it.
                Assert.Equal(new[] { "config" }, Directory.GetFileSystemEntries(driver.Root).Select(Path.GetFileName));
            }
        }

        [Fact]
        public void RestoreBringsTheProfileBackOnlyWithTheRightPassword()
        {
            using (FormDriver driver = Start())
            {
                string archive = Path.Combine(driver.Root, "backup.bak");
                Backup(driver, archive, "secret");
                // The profile is changed and a file deleted, so the restore can be seen to bring
                // both back.
                driver.Write("prefs.js", "changed");
                File.Delete(Path.Combine(driver.Profile, "Mail/Local Folders/Inbox"));

                string[] boxes = Restore(driver, archive, "wrong");
                // With the wrong password the second box is the error, and the profile stays as it
                // was changed, so nothing was extracted.
                Assert.Equal("Error: Failed to open archive, error password or error archive integrity test. ", boxes[1]);
                Assert.Equal("changed", driver.Read("prefs.js"));
                Assert.Null(driver.Read("Mail/Local Folders/Inbox"));

                boxes = Restore(driver, archive, "secret");
                // The right password restores the original contents and brings the deleted mailbox
                // back.
                Assert.StartsWith("Confirm Message: Do you sure to restore from backup file \"" + archive + "\" ?", boxes[0]);
                Assert.Equal("Information: Finished, restored from " + archive + ".", boxes[1]);
                Assert.Equal(100, driver.Get<ProgressBar>("restoreProgressBar").Value);
                Assert.Equal("user_pref(\"mail.ok\", true);", driver.Read("prefs.js"));
                Assert.Equal("From: a@b.example", driver.Read("Mail/Local Folders/Inbox"));
            }
        }

        [Fact]
        public void RestoreOfAMissingArchiveShowsTheErrorAndEnablesTheControls()
        {
            using (FormDriver driver = Start())
            {
                string archive = Path.Combine(driver.Root, "none.bak");
                string[] boxes = Restore(driver, archive, null);
                // A missing archive still gives the question and then a single error that names
                // the path, and the button is enabled again afterwards.
                Assert.Equal(2, boxes.Length);
                Assert.Contains(archive, boxes[1]);
                Assert.True(driver.Get<Button>("restoreButton").Enabled);
            }
        }
    }
}
