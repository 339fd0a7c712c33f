/*
 * Backs up and restores the Thunderbird data folder under the user's roaming application data by
 * packing it into a 7z archive and unpacking one back into it, with an optional password. The
 * constructor fixes the folder path and points SevenZipSharp at the native 7-Zip library before
 * any button can run. Both the backup and restore click handlers check the folder, validate the
 * chosen file and disable the controls through enableControls(false). They then start an
 * asynchronous Begin* call whose Finished event handler re-enables the controls. Progress events
 * add their percent deltas to the matching progress bar.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using SevenZip;

namespace BackupThunderbird
{
    public partial class BackupForm : Form
    {
        /// <summary>
        /// Root folder that backup compresses and restore extracts into; set once in the
        /// constructor and shared by both paths.
        /// </summary>
        string strThunderbirdProfileFolder = "";

        public BackupForm()
        {
            InitializeComponent();

            // Ends with a backslash, for example C:\Users\name\AppData\Roaming\Thunderbird\;
            // whether the folder exists is not checked here but by existProfileFolder on Shown and
            // before each action.
            strThunderbirdProfileFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Thunderbird\\";

            try
            {
                // The 7-Zip library is looked up next to the executable and chosen by the bitness
                // of this process, using 7z64.dll in a 64-bit process.
                string szPath7Zip = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\7z.dll";

                if (System.Environment.Is64BitProcess)
                {
                    szPath7Zip = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\7z64.dll";
                }

                SevenZipCompressor.SetLibraryPath(szPath7Zip);
            }
            catch (Exception ex)
            {
                // A failure is only reported, so the form still opens and a later compress or
                // extract call is where it would surface again.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shows the error itself, so callers only need to return when this gives false.
        /// </summary>
        public bool existProfileFolder()
        {
            if (!System.IO.Directory.Exists(strThunderbirdProfileFolder))
            {
                MessageBox.Show("Cannot find the profile folder of Thunderbird, program cannot work.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Used both to lock the form while an archive job runs and to unlock it afterwards.
        /// </summary>
        public void enableControls(bool b)
        {
            backupTextBox.Enabled = b;
            saveButton.Enabled = b;
            backupButton.Enabled = b;
            passwordCheckBox1.Enabled = b;
            // Must come after passwordCheckBox1.Enabled is set, since the handler reads Enabled to
            // decide whether the password box is usable and whether its text may be cleared.
            passwordCheckBox1_CheckedChanged(null, null);

            restoreTextBox.Enabled = b;
            browseButton.Enabled = b;
            restoreButton.Enabled = b;
            passwordCheckBox2.Enabled = b;
            passwordCheckBox2_CheckedChanged(null, null);

            if (b)
            {
                this.Cursor = Cursors.Default;
            }
            else
            {
                this.Cursor = Cursors.WaitCursor;
            }
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(linkLabel.Text);
        }

        /// <summary>
        /// Returns as soon as the compression has started; the controls stay disabled until
        /// backupCompressionFinished runs.
        /// </summary>
        private void backupButton_Click(object sender, EventArgs e)
        {
            if (!existProfileFolder())
            {
                return;
            }

            if (backupTextBox.Text == "")
            {
                MessageBox.Show("Please select a new backup filename.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The && short-circuits, so the overwrite question is asked only when the target file
            // already exists.
            if (File.Exists(backupTextBox.Text) && (MessageBox.Show("The file \"" + backupTextBox.Text + "\" already exists. Do you want to overwrite it?", "Confirm Message", MessageBoxButtons.OKCancel) != DialogResult.OK))
            {
                return;
            }

            backupProgressBar.Value = 0;

            SevenZipCompressor compressor = new SevenZipCompressor();
            compressor.ArchiveFormat = OutArchiveFormat.SevenZip;
            compressor.Compressing += backupCompressing;
            compressor.FileCompressionStarted += new EventHandler<FileNameEventArgs>(backupFileCompressionStarted);
            compressor.CompressionFinished += new EventHandler<EventArgs>(backupCompressionFinished);

            try
            {
                enableControls(false);

                // A checked box with an empty password falls through to the else branch and writes
                // an unencrypted archive.
                if (passwordCheckBox1.Checked && passwordTextBox1.Text != "")
                {
                    // Encrypting the headers hides the archive's file list as well as the file
                    // contents, so listing it also needs the password.
                    compressor.EncryptHeaders = true;
                    compressor.BeginCompressDirectory(strThunderbirdProfileFolder, backupTextBox.Text, passwordTextBox1.Text);
                }
                else
                {
                    compressor.BeginCompressDirectory(strThunderbirdProfileFolder, backupTextBox.Text);
                }
            }
            catch (Exception ex)
            {
                // Errors while starting, such as a target that cannot be written, end up here.
                MessageBox.Show(ex.Message);
                enableControls(true);
            }
        }

        /// <summary>
        /// Adds each reported percent change rather than setting an absolute value, which is why
        /// the bar is reset to 0 before every run.
        /// </summary>
        private void backupCompressing(object sender, ProgressEventArgs e)
        {
            backupProgressBar.Increment(e.PercentDelta);
            backupProgressBar.Refresh();
        }

        private void backupFileCompressionStarted(object sender, FileNameEventArgs e)
        {
        }

        /// <summary>
        /// The only place on the success path that re-enables the form after a backup.
        /// </summary>
        private void backupCompressionFinished(object sender, EventArgs e)
        {
            MessageBox.Show("Finished, backup to " + backupTextBox.Text + ".", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            enableControls(true);
        }

        /// <summary>
        /// Also called with null arguments from enableControls. Example: checked, password typed,
        /// Backup clicked, so the box is disabled, the else branch runs, and the text is kept
        /// because the checkbox is now disabled; unchecking by the user clears it.
        /// </summary>
        private void passwordCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (passwordCheckBox1.Checked && passwordCheckBox1.Enabled)
            {
                passwordTextBox1.Enabled = true;
                passwordTextBox1.BackColor = SystemColors.Window;
            }
            else
            {
                passwordTextBox1.Enabled = false;
                passwordTextBox1.BackColor = SystemColors.Control;

                if (passwordCheckBox1.Enabled)
                {
                    passwordTextBox1.Text = "";
                }
            }
        }

        /// <summary>
        /// Same rules as passwordCheckBox1_CheckedChanged, applied to the restore password.
        /// </summary>
        private void passwordCheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (passwordCheckBox2.Checked && passwordCheckBox2.Enabled)
            {
                passwordTextBox2.Enabled = true;
                passwordTextBox2.BackColor = SystemColors.Window;
            }
            else
            {
                passwordTextBox2.Enabled = false;
                passwordTextBox2.BackColor = SystemColors.Control;

                if (passwordCheckBox2.Enabled)
                {
                    passwordTextBox2.Text = "";
                }
            }
        }

        private void saveasButton_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            backupTextBox.Text = saveFileDialog.FileName;
        }


        /// <summary>
        /// Unlike backup, the confirmation is always asked, because extraction writes into the live
        /// profile folder.
        /// </summary>
        private void restoreButton_Click(object sender, EventArgs e)
        {
            if (!existProfileFolder())
            {
                return;
            }

            if (restoreTextBox.Text == "")
            {
                MessageBox.Show("Please select a existing backup file.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (MessageBox.Show("Do you sure to restore from backup file \"" + restoreTextBox.Text + "\" ?\n\nPlease note: all current Thunderbird profiles and data will be overwrited, this is a Freeware, use at your own risk.", "Confirm Message", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }

            restoreProgressBar.Value = 0;

            try
            {
                SevenZipExtractor extractor;

                // As with backup, a checked box with an empty password opens the archive without
                // one.
                if (passwordCheckBox2.Checked && passwordTextBox2.Text != "")
                {
                    extractor = new SevenZipExtractor(restoreTextBox.Text, passwordTextBox2.Text);
                }
                else
                {
                    extractor = new SevenZipExtractor(restoreTextBox.Text);
                }

                // Gives visible feedback during Check; ProgressBar.Increment clamps at Maximum, so
                // 2 plus deltas totalling 100 still stops at 100.
                restoreProgressBar.Value = 2;

                enableControls(false);

                // Check tests the archive using the given password, so a wrong password or a
                // damaged file is caught here before anything in the profile folder is written.
                if (!extractor.Check())
                {
                    extractor.Dispose();
                    MessageBox.Show("Failed to open archive, error password or error archive integrity test. ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    enableControls(true);
                    restoreProgressBar.Value = 0;
                    return;
                }

                // Handlers are attached only after Check succeeds, so a failed test produces no
                // progress or finished events.
                extractor.Extracting += new EventHandler<ProgressEventArgs>(restoreExtracting);
                extractor.FileExtractionStarted += new EventHandler<FileInfoEventArgs>(restoreFileExtractionStarted);
                extractor.ExtractionFinished += new EventHandler<EventArgs>(restoreExtractionFinished);

                // Extracts into the same folder backupButton_Click compresses; completion is
                // handled in restoreExtractionFinished.
                extractor.BeginExtractArchive(strThunderbirdProfileFolder);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                enableControls(true);
            }
        }

        private void restoreExtracting(object sender, ProgressEventArgs e)
        {
            restoreProgressBar.Increment(e.PercentDelta);
            restoreProgressBar.Refresh();
        }

        private void restoreFileExtractionStarted(object sender, FileInfoEventArgs e)
        {
        }

        /// <summary>
        /// The extractor was a local in restoreButton_Click, so the event's sender is the way to
        /// reach it here for disposal.
        /// </summary>
        private void restoreExtractionFinished(object sender, EventArgs e)
        {
            ((SevenZipExtractor)sender).Dispose();
            MessageBox.Show("Finished, restored from " + restoreTextBox.Text + ".", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            enableControls(true);
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            restoreTextBox.Text = openFileDialog.FileName;
        }

        /// <summary>
        /// Warns about a missing profile folder once at startup; the same check is repeated before
        /// each backup or restore.
        /// </summary>
        private void BackupForm_Shown(object sender, EventArgs e)
        {
            existProfileFolder();
        }
    }
}
