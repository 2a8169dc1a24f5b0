/*
 * Presses the add-in's ribbon buttons in a host started with given slides and checks the outcome:
 * the media objects and files the Cms object recorded, the images and video left in the local
 * folder, the single message shown, and the ribbon buttons enabled again. Where one test runs
 * several jobs, Messages is cleared between them so each Click sees only its own message.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PowerPointHost;
using PowerPointToCmsAddIn;
using PowerPointToCmsAddIn.Properties;
using Xunit;

public class RibbonJobTests : TestEnvironment
{
    /// <summary>
    /// Presses the button through Run, then waits until a message exists and no ProgressForm is
    /// open, so the job has ended before exactly one message, the expected one, is required.
    /// </summary>
    static void Click(Microsoft.Office.Tools.Ribbon.RibbonButton button, string expectedMessage)
    {
        Run(() => button.PerformClick());
        WaitFor(() => Messages.Count > 0 && OpenForm<ProgressForm>() == null);
        Assert.Equal(new[] { expectedMessage }, Messages);
    }

    /// <summary>
    /// One property of every recorded media object, in recorded order; a missing property gives
    /// null.
    /// </summary>
    static string[] Field(string name)
    {
        return Cms.MediaObjects.Select(item => (string)item[name]).ToArray();
    }

    [Fact]
    public void SaveAllSlidesUploadsEachShownSlide()
    {
        SaveSettings(10, LocalFolder);
        AddInRibbon ribbon = StartHost("Sales.pptx", "3", "0", "12.5h", "90.7").Ribbon;

        Click(ribbon.saveAllSlidesButton, Resources.MESSAGE_SAVEOK);

        // Slide 3 (12.5h) is hidden and skipped, so slides 1, 2 and 4 are uploaded, named from the
        // caption without its extension.
        Assert.Equal(new[] { "Sales-1", "Sales-2", "Sales-4" }, Field("name"));
        // 3 s gives 00:00:03, 0 s (no timed advance) gives no duration, and 90.7 s gives 00:01:30
        // with the fraction dropped.
        Assert.Equal(new[] { "00:00:03", null, "00:01:30" }, Field("playbackDuration"));
        Assert.All(Cms.MediaObjects, item => Assert.Equal(10, (int)item["parentContainerId"]));
        Assert.Equal(new[] { "Sales-1.png", "Sales-2.png", "Sales-4.png" }, Directory.GetFiles(LocalFolder).Select(Path.GetFileName).OrderBy(name => name));
        Assert.True(ribbon.saveImageSplitButton.Enabled && ribbon.saveVideoButton.Enabled && ribbon.settingButton.Enabled);
    }

    [Fact]
    public void SaveSelectedSlidesUploadsTheSelection()
    {
        SaveSettings(11, LocalFolder);
        HostForm host = StartHost("Sales.pptx", "3", "0", "12.5h", "90");
        Run(() =>
        {
            ListBox slides = host.Controls.OfType<ListBox>().Single();
            // List indices start at 0, so this selects slides 2 and 3; slide 3 is hidden but is
            // still expected among the uploads because it is selected.
            slides.SetSelected(1, true);
            slides.SetSelected(2, true);
        });

        Click(host.Ribbon.saveSelectedSlidesButton, Resources.MESSAGE_SAVEOK);

        Assert.Equal(new[] { "Sales.pptx-2", "Sales.pptx-3" }, Field("name"));
        // Slide 3's 12.5 s becomes 00:00:12.
        Assert.Equal(new[] { null, "00:00:12" }, Field("playbackDuration"));
        Assert.True(File.Exists(Path.Combine(LocalFolder, "Sales.pptx-3.png")));
    }

    [Fact]
    public void VideoIsExportedUploadedAndCreated()
    {
        SaveSettings(10, LocalFolder);
        AddInRibbon ribbon = StartHost("Deck.pptx", "3", "0").Ribbon;

        // A failed export (the video's path is taken by a folder) ends the job with its message.
        Directory.CreateDirectory(Path.Combine(LocalFolder, "Deck.pptx.mp4"));
        Click(ribbon.saveVideoButton, "動画のエクスポートに失敗しました。\nエラー：" + Resources.ERROR_FILENOTFOUND);
        // The failed job re-enables the video button, so the retry below can run.
        Assert.True(ribbon.saveVideoButton.Enabled);
        Directory.Delete(Path.Combine(LocalFolder, "Deck.pptx.mp4"));
        Messages.Clear();

        Click(ribbon.saveVideoButton, Resources.MESSAGE_SAVEOK);

        JObject video = Assert.Single(Cms.MediaObjects);
        Assert.Equal("video", (string)video["mediaType"]);
        Assert.Equal("Deck.pptx", (string)video["name"]);
        // The server's stored file, found through the video's source, must have the same bytes as
        // the exported local file.
        Assert.Equal(File.ReadAllBytes(Path.Combine(LocalFolder, "Deck.pptx.mp4")), File.ReadAllBytes(Cms.Files[(string)video["source"]]));
    }

    [Fact]
    public void VideoTotalTimeAsksFromTenMinutesAndRefusesFromADay()
    {
        SaveSettings(10, LocalFolder);
        Answers.Enqueue(DialogResult.Cancel);
        // 300 + 300 = 600 s, ten minutes: the add-in asks first, and the queued Cancel stops the
        // job.
        Run(() => StartHost("Long.pptx", "300", "300").Ribbon.saveVideoButton.PerformClick());
        // 86000 + 400 = 86400 s, one day: the add-in refuses with an error and does not ask.
        Run(() => StartHost("Day.pptx", "86000", "400").Ribbon.saveVideoButton.PerformClick());

        Assert.Equal(new[] { Resources.CONFIRM_VIDEOTIMEOVER, Resources.ERROR_VIDEOTIMEOVER }, Messages);
        Assert.Null(Run(() => OpenForm<ProgressForm>()));
    }

    [Fact]
    public void CancelStopsTheJobClosesTheWindowAndRestoresTheRibbon()
    {
        SaveSettings(10, LocalFolder);
        AddInRibbon ribbon = StartHost("Deck.pptx", "3").Ribbon;
        Run(() => ribbon.saveVideoButton.PerformClick());
        // The button stays disabled while the job runs.
        Assert.False(ribbon.saveVideoButton.Enabled);

        Run(() => ((Button)OpenForm<ProgressForm>().Controls.Find("cancelButton", true)[0]).PerformClick());

        Assert.Null(Run(() => OpenForm<ProgressForm>()));
        Assert.True(ribbon.saveImageSplitButton.Enabled && ribbon.saveVideoButton.Enabled && ribbon.settingButton.Enabled);
        // The pause leaves time for any work still running after the cancel to reach the server or
        // show a message; the asserts expect neither.
        System.Threading.Thread.Sleep(1500);
        Assert.Empty(Cms.MediaObjects);
        Assert.Empty(Messages);
    }

    [Fact]
    public void AStaleAccessTokenIsRefreshedAndTheJobRerun()
    {
        // The held access token is one the test expects the server to refuse, with the saved
        // refresh token beside it, so the job must refresh and rerun to upload both slides.
        currentToken.curRefreshToken = SaveSettings(10, LocalFolder).refreshToken;
        currentToken.curAccessToken = "stale";

        AddInRibbon ribbon = StartHost("Sales.pptx", "3", "0").Ribbon;
        Click(ribbon.saveAllSlidesButton, Resources.MESSAGE_SAVEOK);

        Assert.Equal(new[] { "Sales-1", "Sales-2" }, Field("name"));

        // With no refresh token held, the job stops with the login error.
        Messages.Clear();
        currentToken.curAccessToken = "stale";
        currentToken.curRefreshToken = null;
        Click(ribbon.saveAllSlidesButton, Resources.LOG_NG_LOGIN + ":" + Resources.ERROR_REFRESHTOKENINVALID);
        Assert.True(ribbon.saveImageSplitButton.Enabled);
        // The two objects from the first run remain, and the failed job added none.
        Assert.Equal(2, Cms.MediaObjects.Count);
    }

    [Fact]
    public void ServerRefusalsAndMissingFoldersStopWithTheirMessages()
    {
        AddInRibbon ribbon = StartHost("Sales.pptx", "3").Ribbon;
        WriteSettings(new saveSettingData { serverUrl = ServerUrl, refreshToken = "revoked", folderIdForUpload = 10, localFolderPath = LocalFolder });
        Click(ribbon.saveAllSlidesButton, Resources.LOG_NG_LOGIN + ":" + Resources.ERROR_REFRESHTOKENINVALID);

        Messages.Clear();
        SaveSettings(12, LocalFolder);
        // Folder 12 is expected to be refused with the folder access error.
        Click(ribbon.saveAllSlidesButton, Resources.MESSAGE_SAVEFAILED + Resources.ERROR_403_FOLDERACCESSERROR);
        Assert.True(ribbon.saveImageSplitButton.Enabled);

        Messages.Clear();
        SaveSettings(10, Path.Combine(LocalFolder, "missing"));
        Click(ribbon.saveAllSlidesButton, Resources.MESSAGE_SAVEFAILED + Resources.ERROR_LOCALFOLDERNOTFOUND);

        Messages.Clear();
        // A folder id of 0 counts as no folder set.
        SaveSettings(0, LocalFolder);
        Click(ribbon.saveAllSlidesButton, Resources.MESSAGE_SAVEFAILED + Resources.ERROR_FOLDERNOTSET);
        Assert.Empty(Cms.MediaObjects);
    }
}
