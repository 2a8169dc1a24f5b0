/*
 * Settings dialog for the add-in. On load it fills its controls from setting.json, the login
 * button signs in and fills the folder list, and OK writes every value back and enables the
 * ribbon's save buttons. currentSettingData is the one object serialized to the file, so anything
 * the form does not set keeps its loaded value. Login results wait in loginData and reach the file
 * and the static currentToken only on OK, but the server URL and proxy are written as soon as
 * login is clicked.
 */
using Newtonsoft.Json;
using PowerPointToCmsAddIn.App_Code;
using PowerPointToCmsAddIn.Properties;
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace PowerPointToCmsAddIn
{
    public partial class SettingForm : System.Windows.Forms.Form
    {
        WebApi webapi = new WebApi();
        /// <summary>
        /// Starts empty and is replaced by the file's contents on load; each write serializes it
        /// whole, so with no setting file the first save holds defaults for whatever the form did
        /// not fill in.
        /// </summary>
        saveSettingData currentSettingData = new saveSettingData();
        /// <summary>
        /// Holds the result of the last successful login in this dialog; its refreshToken stays
        /// null until one succeeds, which is how OK tells whether to take it.
        /// </summary>
        saveLoginData loginData = new saveLoginData();
        /// <summary>
        /// The same setting.json that AddInRibbon and ProgressForm read.
        /// </summary>
        string settingFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), String.Format(Properties.Resources.INSTALL_DIR_PATH, Resources.COMPANY_NAME_EN, Resources.SERVICE_NAME_EN), "setting.json");

        public SettingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ロード時：保存済みの設定値を表示
        /// </summary>
        private void SettingForm_Load(object sender, EventArgs e)
        {
            if (File.Exists(settingFilePath))
            {
                currentSettingData = JsonConvert.DeserializeObject<saveSettingData>(File.ReadAllText(settingFilePath));
                serverUrlTextBox.Text = currentSettingData.serverUrl;
                userNameLabel.Text = currentSettingData.userName;
                localFolderTextBox.Text = currentSettingData.localFolderPath;
                useProxyCheckBox.Checked = currentSettingData.useProxy;
                proxyAddressTextBox.Text = currentSettingData.proxyAddress;
                proxyPortTextBox.Text = currentSettingData.proxyPort;
            }
        }

        /// <summary>
        /// ログイン：WebApiはサーバーURLを設定ファイルから読むため、URLとプロキシを先に書き込む
        /// </summary>
        private void loginButton_Click(object sender, EventArgs e)
        {
            setProxy(takeServerAndProxy());
            // The file is written even if the login below then fails, so pressing Cancel
            // afterwards still leaves the new URL and proxy saved.
            writeSettingData();

            try
            {
                responseToken token = webapi.authentication(mailAddressTextBox.Text, passwordTextBox.Text, null);
                loginData.accessToken = token.accessToken;
                loginData.refreshToken = token.refreshToken;
                loginData.displayUserName = webapi.getUserData(token.accessToken).name;
                userNameLabel.Text = loginData.displayUserName;

                // Cleared first so a second login does not list each folder twice.
                folderComboBox.Items.Clear();
                foreach (mediaObjectContainer folder in webapi.getFolderList(token.accessToken))
                {
                    folderComboBox.Items.Add(folder);
                    // Reselects the saved upload folder by id; if the server no longer lists it,
                    // nothing is selected and OK keeps the old id.
                    if (folder.id == currentSettingData.folderIdForUpload)
                    {
                        folderComboBox.SelectedItem = folder;
                    }
                }
            }
            catch (Exception ex)
            {
                // HttpClient wraps a failed connection in an AggregateException.
                string message = ex is AggregateException ? Resources.ERROR_SERVERACCESSFAILED : ex.Message;
                MessageBox.Show(Resources.LOG_NG_LOGIN + ":" + message, "エラー");
            }
        }

        /// <summary>
        /// 保存先フォルダの選択
        /// </summary>
        private void browseButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = localFolderTextBox.Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    localFolderTextBox.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// OK：全ての設定値を保存し、リボンを使用可に
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Skipped when no login succeeded here, so the refresh token and user name already in
            // the file stay as they were.
            if (loginData.refreshToken != null)
            {
                currentSettingData.refreshToken = loginData.refreshToken;
                currentSettingData.userName = loginData.displayUserName;
                currentToken.curAccessToken = loginData.accessToken;
                currentToken.curRefreshToken = loginData.refreshToken;
            }
            // as gives null when nothing is selected, for example when there was no login this
            // time; the folder id loaded from the file is then kept.
            mediaObjectContainer selectedFolder = folderComboBox.SelectedItem as mediaObjectContainer;
            if (selectedFolder != null)
            {
                currentSettingData.folderIdForUpload = selectedFolder.id;
            }
            takeServerAndProxy();
            currentSettingData.localFolderPath = localFolderTextBox.Text;
            writeSettingData();

            Globals.Ribbons.AddInRibbon.saveImageSplitButton.Enabled = true;
            Globals.Ribbons.AddInRibbon.saveVideoButton.Enabled = true;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Closes without writing to the file; closing a modal form this way gives the caller
            // DialogResult.Cancel.
            this.Close();
        }

        /// <summary>
        /// 入力されたサーバーURLとプロキシを設定値に取り込む
        /// </summary>
        private proxyInfo takeServerAndProxy()
        {
            // The port stays text and is not checked here; it is saved exactly as typed.
            proxyInfo proxy = new proxyInfo { useProxy = useProxyCheckBox.Checked, address = proxyAddressTextBox.Text, port = proxyPortTextBox.Text };
            currentSettingData.serverUrl = serverUrlTextBox.Text;
            currentSettingData.useProxy = proxy.useProxy;
            currentSettingData.proxyAddress = proxy.address;
            currentSettingData.proxyPort = proxy.port;
            return proxy;
        }

        private void writeSettingData()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(settingFilePath));
            File.WriteAllText(settingFilePath, JsonConvert.SerializeObject(currentSettingData));
        }

        /// <summary>
        /// ProgressForm.setProxyと同じ規則：アドレスが空ならシステムのプロキシ、無効なら直接接続
        /// </summary>
        private void setProxy(proxyInfo proxy)
        {
            // DefaultWebProxy is static, so whichever branch runs sets the proxy for the whole
            // process, not only for this form.
            if (!proxy.useProxy)
            {
                WebRequest.DefaultWebProxy = null;
            }
            else if (String.IsNullOrWhiteSpace(proxy.address))
            {
                WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
            }
            else
            {
                // Address and port are joined as typed: address proxy.local and port 8080 give
                // proxy.local:8080.
                WebRequest.DefaultWebProxy = new WebProxy(proxy.address + ":" + proxy.port);
            }
        }
    }
}
