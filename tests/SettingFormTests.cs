/*
 * Drives SettingForm end to end through the ribbon against the local CmsServer. OpenAndLogIn opens
 * the dialog, fills in the server URL, mail address and password, and clicks login. Each test then
 * checks the message boxes that TestEnvironment captured and the setting.json that the OK button
 * writes.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using PowerPointToCmsAddIn;
using PowerPointToCmsAddIn.Properties;
using Xunit;

public class SettingFormTests : TestEnvironment
{
    /// <summary>
    /// Opens the dialog from the ribbon and logs in as the sample user with the given password.
    /// </summary>
    static SettingForm OpenAndLogIn(string password)
    {
        var ribbon = StartHost("Sales.pptx", "3").Ribbon;
        // Posted rather than run because the click leaves a dialog open, and Invoke would not
        // return until it closed; WaitFor then polls until the form is listed.
        Post(() => ribbon.settingButton.PerformClick());
        WaitFor(() => OpenForm<SettingForm>() != null);
        SettingForm form = Run(() => OpenForm<SettingForm>());
        Enter(form, "serverUrlTextBox", ServerUrl);
        Enter(form, "mailAddressTextBox", "user@example.com");
        Enter(form, "passwordTextBox", password);
        Click(form, "loginButton");
        return form;
    }

    static void Enter(Form form, string name, string text)
    {
        // Find searches child controls recursively and [0] takes the first match, so a misspelled
        // control name throws IndexOutOfRangeException.
        Run(() => form.Controls.Find(name, true)[0].Text = text);
    }

    static void Click(Form form, string name)
    {
        Run(() => ((Button)form.Controls.Find(name, true)[0]).PerformClick());
    }

    [Fact]
    public void LoginAndOkSaveTheTokenUserFolderAndLocalFolder()
    {
        SettingForm form = OpenAndLogIn("password1");

        // An empty list means the login showed no message box.
        Assert.Empty(Messages);
        Assert.Equal("山田 太郎", Run(() => form.Controls.Find("userNameLabel", true)[0].Text));
        Run(() =>
        {
            ComboBox folders = (ComboBox)form.Controls.Find("folderComboBox", true)[0];
            folders.SelectedItem = folders.Items.Cast<mediaObjectContainer>().Single(folder => folder.name == "会議室");
        });
        Enter(form, "localFolderTextBox", LocalFolder);
        Click(form, "okButton");

        WaitFor(() => OpenForm<SettingForm>() == null);
        saveSettingData saved = JsonConvert.DeserializeObject<saveSettingData>(File.ReadAllText(SettingFilePath));
        Assert.False(string.IsNullOrEmpty(saved.refreshToken));
        Assert.Equal("山田 太郎", saved.userName);
        Assert.Equal(11, saved.folderIdForUpload);
        Assert.Equal(LocalFolder, saved.localFolderPath);
        Assert.Equal(ServerUrl, saved.serverUrl);
    }

    [Fact]
    public void RefusedOrFailedLoginsShowTheirErrorsAndSaveNoToken()
    {
        SettingForm form = OpenAndLogIn("wrong");

        // Single also requires that the refused login showed exactly one message box, and the next
        // line checks that the form stayed open.
        Assert.Contains("メールアドレスまたはパスワードが正しくありません。", Assert.Single(Messages));
        Assert.NotNull(Run(() => OpenForm<SettingForm>()));

        Messages.Clear();
        Enter(form, "serverUrlTextBox", "http://127.0.0.1:9/");
        // Each click runs inside Invoke, and the UI thread's timer answers any message box it
        // shows before Click returns, so both texts are already in Messages for the assertion
        // below.
        Click(form, "loginButton");
        Enter(form, "serverUrlTextBox", " ");
        Click(form, "loginButton");
        Assert.Equal(new[] { Resources.LOG_NG_LOGIN + ":" + Resources.ERROR_SERVERACCESSFAILED, Resources.LOG_NG_LOGIN + ":" + Resources.ERROR_NULLSERVERURL }, Messages);
        Assert.NotNull(Run(() => OpenForm<SettingForm>()));
        Click(form, "okButton");
        Assert.Null(JsonConvert.DeserializeObject<saveSettingData>(File.ReadAllText(SettingFilePath)).refreshToken);
    }
}
