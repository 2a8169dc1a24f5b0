using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using PowerPointToCmsAddIn;
using Xunit;

public class SettingFormTests : TestEnvironment
{
    static SettingForm OpenSettingForm()
    {
        var ribbon = StartHost("Sales.pptx", "3").Ribbon;
        Post(() => ribbon.settingButton.PerformClick());
        WaitFor(() => OpenForm<SettingForm>() != null);
        return Run(() => OpenForm<SettingForm>());
    }

    static void Enter(Form form, string name, string text)
    {
        Run(() => form.Controls.Find(name, true)[0].Text = text);
    }

    static void Click(Form form, string name)
    {
        Run(() => ((Button)form.Controls.Find(name, true)[0]).PerformClick());
    }

    [Fact]
    public void LoginAndOkSaveTheTokenUserFolderAndLocalFolder()
    {
        SettingForm form = OpenSettingForm();
        Enter(form, "serverUrlTextBox", ServerUrl);
        Enter(form, "mailAddressTextBox", "user@example.com");
        Enter(form, "passwordTextBox", "password1");
        Click(form, "loginButton");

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
    public void AWrongPasswordShowsTheRefusalAndSavesNoToken()
    {
        SettingForm form = OpenSettingForm();
        Enter(form, "serverUrlTextBox", ServerUrl);
        Enter(form, "mailAddressTextBox", "user@example.com");
        Enter(form, "passwordTextBox", "wrong");
        Click(form, "loginButton");

        Assert.Contains("メールアドレスまたはパスワードが正しくありません。", Assert.Single(Messages));
        Assert.NotNull(Run(() => OpenForm<SettingForm>()));
        Click(form, "okButton");
        Assert.Null(JsonConvert.DeserializeObject<saveSettingData>(File.ReadAllText(SettingFilePath)).refreshToken);
    }
}
