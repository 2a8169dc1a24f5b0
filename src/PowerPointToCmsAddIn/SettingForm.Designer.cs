namespace PowerPointToCmsAddIn
{
    partial class SettingForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label serverUrlLabel;
        private System.Windows.Forms.TextBox serverUrlTextBox;
        private System.Windows.Forms.Label mailAddressLabel;
        private System.Windows.Forms.TextBox mailAddressTextBox;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Button loginButton;
        private System.Windows.Forms.Label userNameCaptionLabel;
        private System.Windows.Forms.Label userNameLabel;
        private System.Windows.Forms.Label folderLabel;
        private System.Windows.Forms.ComboBox folderComboBox;
        private System.Windows.Forms.Label localFolderLabel;
        private System.Windows.Forms.TextBox localFolderTextBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.CheckBox useProxyCheckBox;
        private System.Windows.Forms.Label proxyAddressLabel;
        private System.Windows.Forms.TextBox proxyAddressTextBox;
        private System.Windows.Forms.Label proxyPortLabel;
        private System.Windows.Forms.TextBox proxyPortTextBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.serverUrlLabel = new System.Windows.Forms.Label();
            this.serverUrlTextBox = new System.Windows.Forms.TextBox();
            this.mailAddressLabel = new System.Windows.Forms.Label();
            this.mailAddressTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.loginButton = new System.Windows.Forms.Button();
            this.userNameCaptionLabel = new System.Windows.Forms.Label();
            this.userNameLabel = new System.Windows.Forms.Label();
            this.folderLabel = new System.Windows.Forms.Label();
            this.folderComboBox = new System.Windows.Forms.ComboBox();
            this.localFolderLabel = new System.Windows.Forms.Label();
            this.localFolderTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.useProxyCheckBox = new System.Windows.Forms.CheckBox();
            this.proxyAddressLabel = new System.Windows.Forms.Label();
            this.proxyAddressTextBox = new System.Windows.Forms.TextBox();
            this.proxyPortLabel = new System.Windows.Forms.Label();
            this.proxyPortTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // serverUrlLabel
            // 
            this.serverUrlLabel.AutoSize = true;
            this.serverUrlLabel.Location = new System.Drawing.Point(12, 15);
            this.serverUrlLabel.Name = "serverUrlLabel";
            this.serverUrlLabel.Size = new System.Drawing.Size(110, 12);
            this.serverUrlLabel.TabIndex = 0;
            this.serverUrlLabel.Text = "サーバーURL";
            // 
            // serverUrlTextBox
            // 
            this.serverUrlTextBox.Location = new System.Drawing.Point(130, 12);
            this.serverUrlTextBox.Name = "serverUrlTextBox";
            this.serverUrlTextBox.Size = new System.Drawing.Size(260, 19);
            this.serverUrlTextBox.TabIndex = 1;
            // 
            // mailAddressLabel
            // 
            this.mailAddressLabel.AutoSize = true;
            this.mailAddressLabel.Location = new System.Drawing.Point(12, 43);
            this.mailAddressLabel.Name = "mailAddressLabel";
            this.mailAddressLabel.Size = new System.Drawing.Size(110, 12);
            this.mailAddressLabel.TabIndex = 2;
            this.mailAddressLabel.Text = "メールアドレス";
            // 
            // mailAddressTextBox
            // 
            this.mailAddressTextBox.Location = new System.Drawing.Point(130, 40);
            this.mailAddressTextBox.Name = "mailAddressTextBox";
            this.mailAddressTextBox.Size = new System.Drawing.Size(260, 19);
            this.mailAddressTextBox.TabIndex = 3;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(12, 71);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(110, 12);
            this.passwordLabel.TabIndex = 4;
            this.passwordLabel.Text = "パスワード";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(130, 68);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(260, 19);
            this.passwordTextBox.TabIndex = 5;
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // loginButton
            // 
            this.loginButton.Location = new System.Drawing.Point(315, 94);
            this.loginButton.Name = "loginButton";
            this.loginButton.Size = new System.Drawing.Size(75, 23);
            this.loginButton.TabIndex = 6;
            this.loginButton.Text = "ログイン";
            this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
            // 
            // userNameCaptionLabel
            // 
            this.userNameCaptionLabel.AutoSize = true;
            this.userNameCaptionLabel.Location = new System.Drawing.Point(12, 127);
            this.userNameCaptionLabel.Name = "userNameCaptionLabel";
            this.userNameCaptionLabel.Size = new System.Drawing.Size(110, 12);
            this.userNameCaptionLabel.TabIndex = 7;
            this.userNameCaptionLabel.Text = "ユーザー名";
            // 
            // userNameLabel
            // 
            this.userNameLabel.AutoSize = true;
            this.userNameLabel.Location = new System.Drawing.Point(130, 127);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(260, 12);
            this.userNameLabel.TabIndex = 8;
            this.userNameLabel.Text = "";
            // 
            // folderLabel
            // 
            this.folderLabel.AutoSize = true;
            this.folderLabel.Location = new System.Drawing.Point(12, 153);
            this.folderLabel.Name = "folderLabel";
            this.folderLabel.Size = new System.Drawing.Size(110, 12);
            this.folderLabel.TabIndex = 9;
            this.folderLabel.Text = "アップロード先フォルダ";
            // 
            // folderComboBox
            // 
            this.folderComboBox.Location = new System.Drawing.Point(130, 150);
            this.folderComboBox.Name = "folderComboBox";
            this.folderComboBox.Size = new System.Drawing.Size(260, 20);
            this.folderComboBox.TabIndex = 10;
            this.folderComboBox.DisplayMember = "name";
            this.folderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // localFolderLabel
            // 
            this.localFolderLabel.AutoSize = true;
            this.localFolderLabel.Location = new System.Drawing.Point(12, 183);
            this.localFolderLabel.Name = "localFolderLabel";
            this.localFolderLabel.Size = new System.Drawing.Size(110, 12);
            this.localFolderLabel.TabIndex = 11;
            this.localFolderLabel.Text = "保存先フォルダ";
            // 
            // localFolderTextBox
            // 
            this.localFolderTextBox.Location = new System.Drawing.Point(130, 180);
            this.localFolderTextBox.Name = "localFolderTextBox";
            this.localFolderTextBox.Size = new System.Drawing.Size(179, 19);
            this.localFolderTextBox.TabIndex = 12;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(315, 178);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(75, 23);
            this.browseButton.TabIndex = 13;
            this.browseButton.Text = "参照...";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // useProxyCheckBox
            // 
            this.useProxyCheckBox.Location = new System.Drawing.Point(14, 212);
            this.useProxyCheckBox.Name = "useProxyCheckBox";
            this.useProxyCheckBox.Size = new System.Drawing.Size(200, 16);
            this.useProxyCheckBox.TabIndex = 14;
            this.useProxyCheckBox.Text = "プロキシを使用する";
            // 
            // proxyAddressLabel
            // 
            this.proxyAddressLabel.AutoSize = true;
            this.proxyAddressLabel.Location = new System.Drawing.Point(12, 239);
            this.proxyAddressLabel.Name = "proxyAddressLabel";
            this.proxyAddressLabel.Size = new System.Drawing.Size(110, 12);
            this.proxyAddressLabel.TabIndex = 15;
            this.proxyAddressLabel.Text = "アドレス";
            // 
            // proxyAddressTextBox
            // 
            this.proxyAddressTextBox.Location = new System.Drawing.Point(130, 236);
            this.proxyAddressTextBox.Name = "proxyAddressTextBox";
            this.proxyAddressTextBox.Size = new System.Drawing.Size(179, 19);
            this.proxyAddressTextBox.TabIndex = 16;
            // 
            // proxyPortLabel
            // 
            this.proxyPortLabel.AutoSize = true;
            this.proxyPortLabel.Location = new System.Drawing.Point(12, 267);
            this.proxyPortLabel.Name = "proxyPortLabel";
            this.proxyPortLabel.Size = new System.Drawing.Size(110, 12);
            this.proxyPortLabel.TabIndex = 17;
            this.proxyPortLabel.Text = "ポート";
            // 
            // proxyPortTextBox
            // 
            this.proxyPortTextBox.Location = new System.Drawing.Point(130, 264);
            this.proxyPortTextBox.Name = "proxyPortTextBox";
            this.proxyPortTextBox.Size = new System.Drawing.Size(60, 19);
            this.proxyPortTextBox.TabIndex = 18;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(234, 300);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 19;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(315, 300);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 20;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // SettingForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(402, 335);
            this.Controls.Add(this.serverUrlLabel);
            this.Controls.Add(this.serverUrlTextBox);
            this.Controls.Add(this.mailAddressLabel);
            this.Controls.Add(this.mailAddressTextBox);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.loginButton);
            this.Controls.Add(this.userNameCaptionLabel);
            this.Controls.Add(this.userNameLabel);
            this.Controls.Add(this.folderLabel);
            this.Controls.Add(this.folderComboBox);
            this.Controls.Add(this.localFolderLabel);
            this.Controls.Add(this.localFolderTextBox);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.useProxyCheckBox);
            this.Controls.Add(this.proxyAddressLabel);
            this.Controls.Add(this.proxyAddressTextBox);
            this.Controls.Add(this.proxyPortLabel);
            this.Controls.Add(this.proxyPortTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.Load += new System.EventHandler(this.SettingForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
