/*
 * Calls WebApi directly against the CmsServer from TestEnvironment. It covers password and
 * refresh-token logins, user and folder lookups, a file upload followed by media object creation,
 * and the exceptions raised for refused credentials.
 */
using System;
using System.IO;
using System.Net;
using PowerPointToCmsAddIn.App_Code;
using Xunit;

public class WebApiTests : TestEnvironment
{
    readonly WebApi webapi = new WebApi();

    public WebApiTests()
    {
        // Gives each test a setting.json that names the local server before any WebApi call.
        WriteSettings(new saveSettingData { serverUrl = ServerUrl });
    }

    [Fact]
    public void PasswordAndRefreshLoginsGiveTokensForTheUserAndFolders()
    {
        responseToken first = webapi.authentication("user@example.com", "password1", null);
        // The second login passes only the refresh token from the first, and its access token must
        // differ from the first one.
        responseToken second = webapi.authentication(null, null, first.refreshToken);

        Assert.NotEqual(first.accessToken, second.accessToken);
        Assert.Equal("山田 太郎", webapi.getUserData(second.accessToken).name);
        Assert.Equal(new[] { "ロビー", "会議室", "保管庫" }, webapi.getFolderList(first.accessToken).ConvertAll(folder => folder.name));
    }

    [Fact]
    public void AnUploadedFileBecomesAMediaObject()
    {
        string token = webapi.authentication("user@example.com", "password1", null).accessToken;
        string path = Path.Combine(LocalFolder, "slide.png");
        byte[] content = { 0x89, 0x50, 0x4E, 0x47, 13, 10, 45, 45, 0, 255 };
        File.WriteAllBytes(path, content);

        // The returned id is both the media object's source and the key into Cms.Files, whose
        // stored file must match the written bytes exactly.
        string id = webapi.uploadMediaFile(token, path, "image/png");
        webapi.createMediaObject(token, new mediaObject { mediaType = "image", parentContainerId = 10, name = "slide", source = id, playbackDuration = "00:00:05" });

        Assert.Equal(content, File.ReadAllBytes(Cms.Files[id]));
        // Single holds because the base constructor cleared MediaObjects before the test.
        var created = Assert.Single(Cms.MediaObjects);
        Assert.Equal("slide", (string)created["name"]);
        Assert.Equal("00:00:05", (string)created["playbackDuration"]);
    }

    [Fact]
    public void RefusedTokensRaiseTheirErrors()
    {
        Assert.Throws<AuthTokenException>(() => webapi.authentication(null, null, "unknown"));
        Assert.Throws<WebException>(() => webapi.authentication("user@example.com", "wrong", null));
        Assert.Throws<AuthTokenException>(() => webapi.getUserData("stale"));

        string path = Path.Combine(LocalFolder, "slide.png");
        File.WriteAllBytes(path, new byte[] { 1 });
        // An upload with a rejected token surfaces as a WebException carrying the 401 response,
        // unlike the AuthTokenException from the token checks above.
        WebException upload = Assert.Throws<WebException>(() => webapi.uploadMediaFile("stale", path, "image/png"));
        Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)upload.Response).StatusCode);
    }
}
