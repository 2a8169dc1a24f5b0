/*
 * Checks the ribbon just after the host loads the add-in, and the message from one click. Without
 * saved settings, the image and video buttons start disabled and a save gives the no-settings
 * error. With settings, they start enabled, and saving with no slide selected gives the
 * no-selection error and opens no ProgressForm. Help visibility is read under two configurations.
 */
using System;
using System.IO;
using PowerPointHost;
using PowerPointToCmsAddIn.Properties;
using Xunit;

public class LoadTests : TestEnvironment
{
    [Fact]
    public void WithoutSettingsTheImageAndVideoButtonsAreOffAndHelpFollowsTheConfiguration()
    {
        var ribbon = StartHost("Sales.pptx", "3").Ribbon;
        Assert.False(ribbon.saveImageSplitButton.Enabled);
        Assert.False(ribbon.saveVideoButton.Enabled);
        Assert.True(ribbon.jumpHelpButton.Visible);

        // Turned on by hand so that the next assert shows the failed click turning it off again.
        ribbon.saveImageSplitButton.Enabled = true;
        Run(() => ribbon.saveAllSlidesButton.PerformClick());
        Assert.Equal(new[] { Resources.ERROR_NOSETTINGFILE }, Messages);
        Assert.False(ribbon.saveImageSplitButton.Enabled);


        // As the host starts it: in a domain of its own, with a configuration that turns online help off.
        string config = Path.Combine(Path.GetTempPath(), "addin-tests", "nohelp.config");
        // Copies this domain's configuration with only the useOnlineHelp value set to false; the
        // text must match verbatim or nothing changes.
        File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile).Replace("\"useOnlineHelp\" value=\"true\"", "\"useOnlineHelp\" value=\"false\""));
        AppDomain domain = AppDomain.CreateDomain("nohelp", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
        domain.DoCallBack(LoadHostAndKeepHelpVisibility);
        Assert.False((bool)domain.GetData("helpVisible"));
        AppDomain.Unload(domain);
    }

    /// <summary>
    /// Runs inside the second domain and hands the help button's visibility back as a plain bool
    /// through that domain's data.
    /// </summary>
    static void LoadHostAndKeepHelpVisibility()
    {
        AppDomain.CurrentDomain.SetData("helpVisible", new HostForm(new[] { "Sales.pptx", "3" }).Ribbon.jumpHelpButton.Visible);
    }

    [Fact]
    public void WithSettingsTheButtonsAreOnAndSavingNoSelectionShowsAnError()
    {
        SaveSettings(10, LocalFolder);
        var ribbon = StartHost("Sales.pptx", "3", "0").Ribbon;
        Assert.True(ribbon.saveImageSplitButton.Enabled);
        Assert.True(ribbon.saveVideoButton.Enabled);

        Run(() => ribbon.saveSelectedSlidesButton.PerformClick());

        Assert.Equal(new[] { Resources.ERROR_NOSLIDESELECT }, Messages);
        Assert.Null(OpenForm<PowerPointToCmsAddIn.ProgressForm>());
    }
}
