namespace BackupThunderbird
{
    partial class BackupForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupForm));
            this.backupGroupBox = new System.Windows.Forms.GroupBox();
            this.backupGroupBox1 = new System.Windows.Forms.GroupBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.backupTextBox = new System.Windows.Forms.TextBox();
            this.passwordGroupBox1 = new System.Windows.Forms.GroupBox();
            this.passwordTextBox1 = new System.Windows.Forms.TextBox();
            this.passwordCheckBox1 = new System.Windows.Forms.CheckBox();
            this.backupProgressBar = new System.Windows.Forms.ProgressBar();
            this.backupLabel2 = new System.Windows.Forms.Label();
            this.backupLabel1 = new System.Windows.Forms.Label();
            this.backupButton = new System.Windows.Forms.Button();
            this.restoreGroupBox = new System.Windows.Forms.GroupBox();
            this.passwordGroupBox2 = new System.Windows.Forms.GroupBox();
            this.passwordCheckBox2 = new System.Windows.Forms.CheckBox();
            this.passwordTextBox2 = new System.Windows.Forms.TextBox();
            this.restoreProgressBar = new System.Windows.Forms.ProgressBar();
            this.restoreLabel2 = new System.Windows.Forms.Label();
            this.restoreLabel1 = new System.Windows.Forms.Label();
            this.restoreButton = new System.Windows.Forms.Button();
            this.restoreGroupBox1 = new System.Windows.Forms.GroupBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.restoreTextBox = new System.Windows.Forms.TextBox();
            this.linkLabel = new System.Windows.Forms.LinkLabel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.backupGroupBox.SuspendLayout();
            this.backupGroupBox1.SuspendLayout();
            this.passwordGroupBox1.SuspendLayout();
            this.restoreGroupBox.SuspendLayout();
            this.passwordGroupBox2.SuspendLayout();
            this.restoreGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // backupGroupBox
            // 
            this.backupGroupBox.Controls.Add(this.backupGroupBox1);
            this.backupGroupBox.Controls.Add(this.passwordGroupBox1);
            this.backupGroupBox.Controls.Add(this.backupProgressBar);
            this.backupGroupBox.Controls.Add(this.backupLabel2);
            this.backupGroupBox.Controls.Add(this.backupLabel1);
            this.backupGroupBox.Controls.Add(this.backupButton);
            this.backupGroupBox.Location = new System.Drawing.Point(12, 12);
            this.backupGroupBox.Name = "backupGroupBox";
            this.backupGroupBox.Size = new System.Drawing.Size(490, 240);
            this.backupGroupBox.TabIndex = 0;
            this.backupGroupBox.TabStop = false;
            this.backupGroupBox.Text = "Backup";
            // 
            // backupGroupBox1
            // 
            this.backupGroupBox1.Controls.Add(this.saveButton);
            this.backupGroupBox1.Controls.Add(this.backupTextBox);
            this.backupGroupBox1.Location = new System.Drawing.Point(17, 20);
            this.backupGroupBox1.Name = "backupGroupBox1";
            this.backupGroupBox1.Size = new System.Drawing.Size(454, 56);
            this.backupGroupBox1.TabIndex = 10;
            this.backupGroupBox1.TabStop = false;
            this.backupGroupBox1.Text = "New Backup File";
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(362, 18);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 1;
            this.saveButton.Text = "Save As";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveasButton_Click);
            // 
            // backupTextBox
            // 
            this.backupTextBox.Location = new System.Drawing.Point(17, 20);
            this.backupTextBox.Name = "backupTextBox";
            this.backupTextBox.Size = new System.Drawing.Size(331, 21);
            this.backupTextBox.TabIndex = 0;
            // 
            // passwordGroupBox1
            // 
            this.passwordGroupBox1.Controls.Add(this.passwordTextBox1);
            this.passwordGroupBox1.Controls.Add(this.passwordCheckBox1);
            this.passwordGroupBox1.Location = new System.Drawing.Point(265, 128);
            this.passwordGroupBox1.Name = "passwordGroupBox1";
            this.passwordGroupBox1.Size = new System.Drawing.Size(203, 55);
            this.passwordGroupBox1.TabIndex = 9;
            this.passwordGroupBox1.TabStop = false;
            // 
            // passwordTextBox1
            // 
            this.passwordTextBox1.BackColor = System.Drawing.SystemColors.Control;
            this.passwordTextBox1.Enabled = false;
            this.passwordTextBox1.Location = new System.Drawing.Point(15, 22);
            this.passwordTextBox1.MaxLength = 20;
            this.passwordTextBox1.Name = "passwordTextBox1";
            this.passwordTextBox1.PasswordChar = '*';
            this.passwordTextBox1.Size = new System.Drawing.Size(176, 21);
            this.passwordTextBox1.TabIndex = 9;
            // 
            // passwordCheckBox1
            // 
            this.passwordCheckBox1.AutoSize = true;
            this.passwordCheckBox1.Location = new System.Drawing.Point(15, 0);
            this.passwordCheckBox1.Name = "passwordCheckBox1";
            this.passwordCheckBox1.Size = new System.Drawing.Size(120, 16);
            this.passwordCheckBox1.TabIndex = 10;
            this.passwordCheckBox1.Text = "Encrypt Password";
            this.passwordCheckBox1.UseVisualStyleBackColor = true;
            this.passwordCheckBox1.CheckedChanged += new System.EventHandler(this.passwordCheckBox1_CheckedChanged);
            // 
            // backupProgressBar
            // 
            this.backupProgressBar.Location = new System.Drawing.Point(149, 91);
            this.backupProgressBar.Name = "backupProgressBar";
            this.backupProgressBar.Size = new System.Drawing.Size(322, 23);
            this.backupProgressBar.TabIndex = 4;
            // 
            // backupLabel2
            // 
            this.backupLabel2.AutoSize = true;
            this.backupLabel2.Location = new System.Drawing.Point(15, 215);
            this.backupLabel2.Name = "backupLabel2";
            this.backupLabel2.Size = new System.Drawing.Size(311, 12);
            this.backupLabel2.TabIndex = 3;
            this.backupLabel2.Text = "2. Close running Thunderbrid program before backup.";
            // 
            // backupLabel1
            // 
            this.backupLabel1.AutoSize = true;
            this.backupLabel1.Location = new System.Drawing.Point(15, 194);
            this.backupLabel1.Name = "backupLabel1";
            this.backupLabel1.Size = new System.Drawing.Size(419, 12);
            this.backupLabel1.TabIndex = 2;
            this.backupLabel1.Text = "1. All Thunderbird profiles and data will be stored to a backup file.";
            // 
            // backupButton
            // 
            this.backupButton.Location = new System.Drawing.Point(17, 91);
            this.backupButton.Name = "backupButton";
            this.backupButton.Size = new System.Drawing.Size(116, 23);
            this.backupButton.TabIndex = 1;
            this.backupButton.Text = "Backup Now";
            this.backupButton.UseVisualStyleBackColor = true;
            this.backupButton.Click += new System.EventHandler(this.backupButton_Click);
            // 
            // restoreGroupBox
            // 
            this.restoreGroupBox.Controls.Add(this.passwordGroupBox2);
            this.restoreGroupBox.Controls.Add(this.restoreProgressBar);
            this.restoreGroupBox.Controls.Add(this.restoreLabel2);
            this.restoreGroupBox.Controls.Add(this.restoreLabel1);
            this.restoreGroupBox.Controls.Add(this.restoreButton);
            this.restoreGroupBox.Controls.Add(this.restoreGroupBox1);
            this.restoreGroupBox.Location = new System.Drawing.Point(12, 267);
            this.restoreGroupBox.Name = "restoreGroupBox";
            this.restoreGroupBox.Size = new System.Drawing.Size(490, 240);
            this.restoreGroupBox.TabIndex = 1;
            this.restoreGroupBox.TabStop = false;
            this.restoreGroupBox.Text = "Restore";
            // 
            // passwordGroupBox2
            // 
            this.passwordGroupBox2.Controls.Add(this.passwordCheckBox2);
            this.passwordGroupBox2.Controls.Add(this.passwordTextBox2);
            this.passwordGroupBox2.Location = new System.Drawing.Point(265, 128);
            this.passwordGroupBox2.Name = "passwordGroupBox2";
            this.passwordGroupBox2.Size = new System.Drawing.Size(203, 55);
            this.passwordGroupBox2.TabIndex = 10;
            this.passwordGroupBox2.TabStop = false;
            // 
            // passwordCheckBox2
            // 
            this.passwordCheckBox2.AutoSize = true;
            this.passwordCheckBox2.Location = new System.Drawing.Point(15, 0);
            this.passwordCheckBox2.Name = "passwordCheckBox2";
            this.passwordCheckBox2.Size = new System.Drawing.Size(120, 16);
            this.passwordCheckBox2.TabIndex = 11;
            this.passwordCheckBox2.Text = "Decrypt Password";
            this.passwordCheckBox2.UseVisualStyleBackColor = true;
            this.passwordCheckBox2.CheckedChanged += new System.EventHandler(this.passwordCheckBox2_CheckedChanged);
            // 
            // passwordTextBox2
            // 
            this.passwordTextBox2.BackColor = System.Drawing.SystemColors.Control;
            this.passwordTextBox2.Enabled = false;
            this.passwordTextBox2.Location = new System.Drawing.Point(13, 19);
            this.passwordTextBox2.MaxLength = 20;
            this.passwordTextBox2.Name = "passwordTextBox2";
            this.passwordTextBox2.PasswordChar = '*';
            this.passwordTextBox2.Size = new System.Drawing.Size(176, 21);
            this.passwordTextBox2.TabIndex = 9;
            // 
            // restoreProgressBar
            // 
            this.restoreProgressBar.Location = new System.Drawing.Point(149, 91);
            this.restoreProgressBar.Name = "restoreProgressBar";
            this.restoreProgressBar.Size = new System.Drawing.Size(322, 23);
            this.restoreProgressBar.TabIndex = 6;
            // 
            // restoreLabel2
            // 
            this.restoreLabel2.AutoSize = true;
            this.restoreLabel2.Location = new System.Drawing.Point(15, 215);
            this.restoreLabel2.Name = "restoreLabel2";
            this.restoreLabel2.Size = new System.Drawing.Size(317, 12);
            this.restoreLabel2.TabIndex = 5;
            this.restoreLabel2.Text = "2. Close running Thunderbrid program before restore.";
            // 
            // restoreLabel1
            // 
            this.restoreLabel1.AutoSize = true;
            this.restoreLabel1.Location = new System.Drawing.Point(15, 194);
            this.restoreLabel1.Name = "restoreLabel1";
            this.restoreLabel1.Size = new System.Drawing.Size(371, 12);
            this.restoreLabel1.TabIndex = 4;
            this.restoreLabel1.Text = "1. Current Thunderbird profiles and data will be overwritten.";
            // 
            // restoreButton
            // 
            this.restoreButton.Location = new System.Drawing.Point(17, 91);
            this.restoreButton.Name = "restoreButton";
            this.restoreButton.Size = new System.Drawing.Size(116, 23);
            this.restoreButton.TabIndex = 1;
            this.restoreButton.Text = "Restore";
            this.restoreButton.UseVisualStyleBackColor = true;
            this.restoreButton.Click += new System.EventHandler(this.restoreButton_Click);
            // 
            // restoreGroupBox1
            // 
            this.restoreGroupBox1.Controls.Add(this.browseButton);
            this.restoreGroupBox1.Controls.Add(this.restoreTextBox);
            this.restoreGroupBox1.Location = new System.Drawing.Point(17, 20);
            this.restoreGroupBox1.Name = "restoreGroupBox1";
            this.restoreGroupBox1.Size = new System.Drawing.Size(454, 56);
            this.restoreGroupBox1.TabIndex = 0;
            this.restoreGroupBox1.TabStop = false;
            this.restoreGroupBox1.Text = "Existing Backup File";
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(362, 18);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(75, 23);
            this.browseButton.TabIndex = 1;
            this.browseButton.Text = "Browse";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // restoreTextBox
            // 
            this.restoreTextBox.Location = new System.Drawing.Point(17, 20);
            this.restoreTextBox.Name = "restoreTextBox";
            this.restoreTextBox.Size = new System.Drawing.Size(331, 21);
            this.restoreTextBox.TabIndex = 0;
            // 
            // linkLabel
            // 
            this.linkLabel.AutoSize = true;
            this.linkLabel.Location = new System.Drawing.Point(347, 519);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new System.Drawing.Size(155, 12);
            this.linkLabel.TabIndex = 2;
            this.linkLabel.TabStop = true;
            this.linkLabel.Text = "www.mailsaver.example";
            this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "bak";
            this.openFileDialog.Filter = "Backup files|*.bak";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "bak";
            this.saveFileDialog.Filter = "Backup files|*.bak";
            // 
            // BackupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 541);
            this.Controls.Add(this.linkLabel);
            this.Controls.Add(this.restoreGroupBox);
            this.Controls.Add(this.backupGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackupForm";
            this.Text = "Backup Thunderbird";
            this.Shown += new System.EventHandler(this.BackupForm_Shown);
            this.backupGroupBox.ResumeLayout(false);
            this.backupGroupBox.PerformLayout();
            this.backupGroupBox1.ResumeLayout(false);
            this.backupGroupBox1.PerformLayout();
            this.passwordGroupBox1.ResumeLayout(false);
            this.passwordGroupBox1.PerformLayout();
            this.restoreGroupBox.ResumeLayout(false);
            this.restoreGroupBox.PerformLayout();
            this.passwordGroupBox2.ResumeLayout(false);
            this.passwordGroupBox2.PerformLayout();
            this.restoreGroupBox1.ResumeLayout(false);
            this.restoreGroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox backupGroupBox;
        private System.Windows.Forms.Button backupButton;
        private System.Windows.Forms.Label backupLabel2;
        private System.Windows.Forms.Label backupLabel1;
        private System.Windows.Forms.GroupBox restoreGroupBox;
        private System.Windows.Forms.Button restoreButton;
        private System.Windows.Forms.GroupBox restoreGroupBox1;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.TextBox restoreTextBox;
        private System.Windows.Forms.Label restoreLabel2;
        private System.Windows.Forms.Label restoreLabel1;
        private System.Windows.Forms.LinkLabel linkLabel;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ProgressBar backupProgressBar;
        private System.Windows.Forms.ProgressBar restoreProgressBar;
        private System.Windows.Forms.GroupBox passwordGroupBox1;
        private System.Windows.Forms.TextBox passwordTextBox1;
        private System.Windows.Forms.CheckBox passwordCheckBox1;
        private System.Windows.Forms.GroupBox passwordGroupBox2;
        private System.Windows.Forms.TextBox passwordTextBox2;
        private System.Windows.Forms.GroupBox backupGroupBox1;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.TextBox backupTextBox;
        private System.Windows.Forms.CheckBox passwordCheckBox2;
    }
}
