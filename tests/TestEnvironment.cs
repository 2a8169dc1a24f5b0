/*
 * Sets up the shared state every test class inherits. The static constructor picks a free loopback
 * port, starts CmsServer there, points XDG_DATA_HOME at a temporary folder and starts one STA
 * thread with a message loop. The instance constructor resets that state before each test, and
 * Dispose closes its forms afterwards. Tests reach the UI thread through Run, Post and WaitFor,
 * which marshal onto the hidden anchor form, while a timer on that thread records and answers
 * message boxes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using PowerPointHost;
using PowerPointToCmsAddIn.App_Code;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One UI thread for every test, with a timer that answers message boxes (OK unless a test queued another answer)
/// and keeps their texts; a CMS stand-in on a free loopback port; setting.json in a temporary XDG_DATA_HOME.
/// </summary>
public abstract class TestEnvironment : IDisposable
{
    static readonly Form anchor;
    /// <summary>
    /// Reads the message text through a non-public field of the form type nested in MessageBox.
    /// </summary>
    static readonly FieldInfo messageText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
        .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
    protected static readonly List<string> Messages = new List<string>();
    protected static readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
    protected static readonly CmsServer.CmsServer Cms;
    protected static readonly string ServerUrl;
    protected static readonly string SettingFilePath;
    protected static readonly string LocalFolder = Path.Combine(Path.GetTempPath(), "addin-tests", "export");

    static TestEnvironment()
    {
        string root = Path.Combine(Path.GetTempPath(), "addin-tests");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", root);
        SettingFilePath = Path.Combine(root, "ExampleCompany\\SlideUploader", "setting.json");

        // Binding port 0 lets the OS choose a free port; the listener is stopped so CmsServer can
        // bind the same number.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        ServerUrl = "http://127.0.0.1:" + port + "/";
        Cms = new CmsServer.CmsServer(port, Path.Combine(root, "cms-files"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cms-data.json"));
        Cms.Start();

        ManualResetEvent ready = new ManualResetEvent(false);
        Form created = null;
        Thread ui = new Thread(() =>
        {
            created = new Form();
            // Reading Handle creates the window on this thread, which Invoke and BeginInvoke on
            // anchor need.
            IntPtr handle = created.Handle;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += AnswerMessageBoxes;
            timer.Start();
            ready.Set();
            // Runs the loop with no main form, so it never ends because a form closed; the
            // background flag lets the test process exit anyway.
            Application.Run();
        }) { IsBackground = true };
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
        ready.WaitOne();
        anchor = created;
    }

    static void AnswerMessageBoxes(object sender, EventArgs e)
    {
        // ToList snapshots the open forms because setting DialogResult closes the box during the
        // loop. Answers are dequeued in order, so queuing No then Yes answers two boxes that way,
        // and any further box gets OK.
        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().DeclaringType == typeof(MessageBox)).ToList())
        {
            Messages.Add((string)messageText.GetValue(form));
            form.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
        }
    }

    protected TestEnvironment()
    {
        // Cleared on the UI thread because the timer adds to these lists there; xUnit builds a new
        // instance per test, so this runs before each one.
        Run(() => { Messages.Clear(); Answers.Clear(); });
        Cms.MediaObjects.Clear();
        currentToken.curAccessToken = null;
        currentToken.curRefreshToken = null;
        File.Delete(SettingFilePath);
        if (Directory.Exists(LocalFolder))
        {
            Directory.Delete(LocalFolder, true);
        }
        Directory.CreateDirectory(LocalFolder);
    }

    public void Dispose()
    {
        Run(() =>
        {
            // Leaves only anchor open so the next test finds no leftover SettingForm or host;
            // ToList avoids changing OpenForms while enumerating it.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != anchor).ToList())
            {
                form.Close();
            }
        });
    }

    protected static T Run<T>(Func<T> action)
    {
        // Invoke blocks until the action finishes on the UI thread and rethrows its exception
        // here.
        return (T)anchor.Invoke(action);
    }

    protected static void Run(Action action)
    {
        anchor.Invoke(action);
    }

    /// <summary>
    /// Starts an action on the UI thread without waiting for it, for one that opens a modal dialog.
    /// </summary>
    protected static void Post(Action action)
    {
        anchor.BeginInvoke(action);
    }

    protected static void WaitFor(Func<bool> condition, int seconds = 30)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        // The condition is evaluated on the UI thread every 100 ms, so the default 30 seconds
        // allows about 300 checks before the assertion fails and lists the captured messages.
        while (!Run(condition))
        {
            Assert.True(DateTime.Now < end, "timed out; messages: " + string.Join(" | ", Messages));
            Thread.Sleep(100);
        }
    }

    protected static T OpenForm<T>() where T : Form
    {
        return Application.OpenForms.OfType<T>().FirstOrDefault();
    }

    protected static HostForm StartHost(params string[] args)
    {
        return Run(() =>
        {
            HostForm host = new HostForm(args);
            host.Show();
            return host;
        });
    }

    /// <summary>
    /// Writes setting.json as SettingForm leaves it after a login as the sample user.
    /// </summary>
    protected static saveSettingData SaveSettings(int folderId, string localFolder)
    {
        saveSettingData settings = new saveSettingData { serverUrl = ServerUrl, folderIdForUpload = folderId, localFolderPath = localFolder };
        // The first write puts serverUrl on disk before authentication runs; the second adds the
        // refresh token and user name.
        WriteSettings(settings);
        settings.refreshToken = new WebApi().authentication("user@example.com", "password1", null).refreshToken;
        settings.userName = "山田 太郎";
        WriteSettings(settings);
        return settings;
    }

    protected static void WriteSettings(saveSettingData settings)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(SettingFilePath));
        File.WriteAllText(SettingFilePath, JsonConvert.SerializeObject(settings));
    }
}
