/*
 * Runs one export-and-upload job from PowerPoint to a CMS behind a small progress dialog: every
 * non-hidden slide as a PNG image, the selected slides as PNG images, or the presentation as a
 * video. ProgressForm_Load picks one of three BackgroundWorkers by the save type given to the
 * constructor. Each DoWork reads setting.json and exports files into the configured local folder;
 * the slide workers also upload each file and create a CMS content for it. The matching
 * RunWorkerCompleted handler turns the outcome into a message box, and for video it performs the
 * upload itself on the UI thread. The access and refresh tokens in currentToken are shared by all
 * paths, and an HTTP 401 leads to refreshAccessToken and a rerun that resumes at firstSlideToSave.
 * While a job runs, three ribbon controls stay disabled, and the paths that end a job turn them
 * back on.
 */
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using PowerPointToCmsAddIn.App_Code;
using PowerPointToCmsAddIn.Properties;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace PowerPointToCmsAddIn
{
    public partial class ProgressForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Save-type codes taken by the constructor and switched on in ProgressForm_Load to choose
        /// the worker, the first label texts and whether the warning icon is shown.
        /// </summary>
        internal const int SAVEALL = 1;
        internal const int SAVESELECTED = 2;
        internal const int SAVEVIDEO = 3;

        private int currentSaveType; // 1 all slides/2 selected slides/3 video
        /// <summary>
        /// cancelUpload calls CancelAsync through this field, so ProgressForm_Load must have
        /// assigned the worker that is actually running before the cancel button or any error path
        /// can stop it.
        /// </summary>
        private System.ComponentModel.BackgroundWorker currentBackgroundWorker = new BackgroundWorker();
        /// <summary>
        /// Set by cancelUpload. The RunWorkerCompleted handler that runs next sees it, resets it to
        /// false and shows nothing more, because cancelUpload has already closed the form and
        /// re-enabled the ribbon.
        /// </summary>
        private bool isCancelButtonClicked = false;
        /// <summary>
        /// Replaced as a whole by readCurrentSettingData at the start of every DoWork and every
        /// token refresh. A folderIdForUpload of 0 means no upload folder is set and stops a job
        /// before anything is exported.
        /// </summary>
        saveSettingData currentSettingData = new saveSettingData();
        /// <summary>
        /// Performs the three CMS calls used here: authentication with a refresh token, upload of a
        /// local file that returns a media file id, and creation of a media object that points at
        /// that id.
        /// </summary>
        WebApi webapi = new WebApi();
        LogWriter logWriter = new LogWriter();
        /// <summary>
        /// The settings file sits under the local application data folder, in the install directory
        /// formed from the company and service names, as setting.json. readCurrentSettingData
        /// throws FileNotFoundException when it is absent.
        /// </summary>
        string settingFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), String.Format(Properties.Resources.INSTALL_DIR_PATH, Resources.COMPANY_NAME_EN, Resources.SERVICE_NAME_EN), "setting.json");
        /// <summary>
        /// Set to true at the start of each upload run and cleared when authentication fails. The
        /// 401 handlers read it right after refreshAccessToken to decide whether to start the
        /// upload again.
        /// </summary>
        bool canUseRefreshToken = true;
        /// <summary>
        /// The video defaults are WMV at quality 85. backgroundWorker_saveVideo_DoWork switches
        /// them to MP4 at quality 80 on newer PowerPoint. saveVideoToCms later reuses the extension
        /// to rebuild the file path and the type as the upload content type, so both must be set
        /// before it runs.
        /// </summary>
        string videoExtension = ".wmv";
        string videoFileType = "video/x-ms-wmv";
        int videoQuality = 85;
        // The first slide (or selected slide) that a rerun after a token refresh saves, so that
        // slides already uploaded are not sent twice.
        int firstSlideToSave = 1;
        /// <summary>
        /// Created once with the form; warningPictureBox_MouseEnter attaches its text to the
        /// warning icon.
        /// </summary>
        ToolTip warningToolTip = new ToolTip();


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="saveType">1 -> all slides, 2 -> selected slides, 3 -> converting video</param>
        public ProgressForm(int saveType)
        {
            // Stored before InitializeComponent and read only in ProgressForm_Load, so no work
            // starts when the form is constructed, only when it loads.
            currentSaveType = saveType;
            InitializeComponent();
        }


        /// <summary>
        /// ロード時
        /// </summary>
        private void ProgressForm_Load(object sender, EventArgs e)
        {
            // Generic text for the slide paths; the video case below replaces it with the first of
            // three steps.
            StepNameLabel.Text = "処理中です...";

            // Only the chosen worker is started; the other two stay idle for the life of this
            // form.
            switch (currentSaveType)
            {
                // Video export shows no percentage in this dialog, so the label points the user to
                // PowerPoint's status bar, and the warning icon next to the cancel button becomes
                // visible.
                case SAVEVIDEO:
                    warningPictureBox.Visible = true;
                    currentBackgroundWorker = backgroundWorker_saveVideo;
                    StepNameLabel.Text = "ステップ1/3 エクスポート中です...";
                    slideProgressLabel.Text = "※エクスポートの詳細な進捗は、PowerPoint下部のステータスバーを参照してください。";
                    break;
                case SAVEALL:
                    warningPictureBox.Visible = false;
                    currentBackgroundWorker = backgroundWorker_saveAllSlides;
                    break;
                case SAVESELECTED:
                    warningPictureBox.Visible = false;
                    currentBackgroundWorker = backgroundWorker_saveSelectedSlides;
                    break;
                default:
                    warningPictureBox.Visible = false;
                    currentBackgroundWorker = null;
                    break;
            }

            // RunWorkerAsync throws InvalidOperationException on a busy worker, so the job is
            // started only when the worker is idle.
            if (!currentBackgroundWorker.IsBusy)
            {
                // ロードアニメーション表示
                loadingPictureBox.Visible = true;

                // 実行
                currentBackgroundWorker.WorkerReportsProgress = true;
                // RunWorkerAsync returns at once. DoWork runs on a thread-pool thread, and any
                // exception it throws comes back later as e.Error in the matching
                // RunWorkerCompleted handler.
                currentBackgroundWorker.RunWorkerAsync();

                // リボンを使用不可に
                Globals.Ribbons.AddInRibbon.saveImageSplitButton.Enabled = false;
                // Disabling the save and setting controls keeps a second export or a settings
                // change from starting while this one runs; the ending paths below set them back
                // to true.
                Globals.Ribbons.AddInRibbon.saveVideoButton.Enabled = false;
                Globals.Ribbons.AddInRibbon.settingButton.Enabled = false;
            }
        }


        /// <summary>
        /// 動画出力時
        /// </summary>
        private void backgroundWorker_saveVideo_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Used to poll CancellationPending and to report progress from the worker thread.
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;

            // The PowerPoint objects are read here on the worker thread, at the moment the job
            // starts, so the window caption and presentation are those active at that time.
            PowerPoint.Application pptApplication = Globals.ThisAddIn.Application;
            PowerPoint.Presentation activePresentation = pptApplication.ActivePresentation;
            PowerPoint.DocumentWindow activeWindow = pptApplication.ActiveWindow;

            // version2010以下の場合、出力動画はwmv動画に
            if (Double.Parse(pptApplication.Version) > 14)
            {
                // Application.Version is a string such as "16.0". Any value above 14 selects MP4
                // at quality 80; otherwise the WMV defaults from the fields stay in place.
                videoExtension = ".mp4";
                videoFileType = "video/mp4";
                videoQuality = 80;
            }

            // 設定値読み込み
            readCurrentSettingData();

            // 保存
            string fileName = activeWindow.Caption;
            // The folder comes from the settings just read; its existence is checked before any
            // export starts.
            string saveFolderPath = currentSettingData.localFolderPath;

            // A missing folder fails before the upload-folder check, so the user sees the
            // local-folder message first.
            if (Directory.Exists(saveFolderPath))
            {
                // With folder C:\out and caption deck the file is C:\out\deck.mp4. saveVideoToCms
                // rebuilds this same string, so the two must stay identical or the upload will not
                // find the file.
                string savePath = saveFolderPath + @"\" + fileName + videoExtension;

                // A folder id of 0 means no CMS folder is set; the export is skipped so no video
                // is written that could not be uploaded.
                if (currentSettingData.folderIdForUpload != 0)
                {
                    // The arguments ask PowerPoint to use recorded timings and narrations, give 5
                    // seconds to slides without timing, render at 720 lines and 30 frames per
                    // second, and encode at the quality chosen above.
                    activePresentation.CreateVideo(savePath, true, 5, 720, 30, this.videoQuality); // UseslideTimings 考慮、720p, FPS:30

                    // CreateVideo returns at once and encodes in the background, so this loop
                    // polls CreateVideoStatus. It leaves when the status reads Done or a cancel
                    // is pending, and throws when the status reads Failed.
                    for (; ; )
                    {
                        if (activePresentation.CreateVideoStatus == PowerPoint.PpMediaTaskStatus.ppMediaTaskStatusDone)
                        {
                            logWriter.writeLog(Properties.Resources.LOG_VIDEO + Properties.Resources.LOG_OK_EXPORT, "correct");

                            worker.ReportProgress(100);
                            break;
                        }
                        if (activePresentation.CreateVideoStatus == PowerPoint.PpMediaTaskStatus.ppMediaTaskStatusFailed)
                        {
                            // A failed encode is raised as FileNotFoundException so the completion
                            // handler shows the export-failure message with this resource text.
                            throw new FileNotFoundException(Properties.Resources.ERROR_FILENOTFOUND);
                        }
                        // After this break DoWork returns normally; the completion handler then
                        // finds isCancelButtonClicked set by cancelUpload and shows nothing.
                        if (worker.CancellationPending) // Thread Cancel requested
                        {
                            logWriter.writeLog(Properties.Resources.LOG_VIDEO + Properties.Resources.LOG_CANCEL, "correct");
                            break;
                        }
                    } // end of for
                }
                else
                {
                    // Thrown out of DoWork, this reaches e.Error and the export-failure message
                    // box.
                    throw new System.Exception(Properties.Resources.ERROR_FOLDERNOTSET);
                }
            }
            else
            {
                // Also surfaces through e.Error; nothing has been exported at this point.
                throw new DirectoryNotFoundException(Properties.Resources.ERROR_LOCALFOLDERNOTFOUND);
            }

        }


        private void backgroundWorker_saveVideo_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
        }


        /// <summary>
        /// Runs on the UI thread after the video export. It has three outcomes: a cancel that needs
        /// no further action, an export failure, or a successful export that moves on to the
        /// upload, whose exceptions are sorted by type below.
        /// </summary>
        private void backgroundWorker_saveVideo_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (isCancelButtonClicked)
            {
                isCancelButtonClicked = false;
            }
            else if (e.Error != null)
            {
                // e.Error holds whatever DoWork threw: a missing settings file, local folder or
                // upload folder, or a failed encode. Its message is shown after the export-failure
                // text.
                logWriter.writeLog(Properties.Resources.LOG_VIDEO + e.Error.ToString(), "error");

                if (MessageBox.Show("動画のエクスポートに失敗しました。\nエラー：" + e.Error.Message) == DialogResult.OK)
                {
                    // リボン使用可状態に
                    Globals.Ribbons.AddInRibbon.saveImageSplitButton.Enabled = true;
                    Globals.Ribbons.AddInRibbon.saveVideoButton.Enabled = true;
                    Globals.Ribbons.AddInRibbon.settingButton.Enabled = true;

                    this.Close();
                }
            }
            else
            {
                // 動画のCMSへのアップロード
                try
                {
                    // The upload runs synchronously here, not in the worker, so the label changes
                    // inside saveVideoToCms happen on the UI thread. Any exception it throws is
                    // classified by the branches below.
                    saveVideoToCms();
                }
                catch (Exception ex)
                {
                    logWriter.writeLog(Properties.Resources.LOG_VIDEO + ex.ToString(), "error");

                    // The branches compare exact types, so a subclass of WebException would be
                    // handled by the general branch rather than the Web API branch.
                    var exType = ex.GetType();

                    // The stored refresh token was rejected during login. No retry is made: the
                    // flag is cleared and cancelUpload closes the form once the message is
                    // confirmed.
                    if (exType == typeof(AuthTokenException)) // 認証エラー
                    {
                        logWriter.writeLog(Properties.Resources.LOG_NG_LOGIN + ":" + ex.ToString(), "error");
                        this.canUseRefreshToken = false;

                        if (MessageBox.Show(Properties.Resources.LOG_NG_LOGIN + ":" + Properties.Resources.ERROR_REFRESHTOKENINVALID) == DialogResult.OK)
                        {
                            this.cancelUpload();
                        }
                    }
                    else if (exType != typeof(WebException)) // 認証エラー以外の一般例外
                    {
                        // Covers local failures such as a missing video file, the 2 GB size limit
                        // or a JSON error. The exception's own message follows the save-failed
                        // text.
                        if (MessageBox.Show(Properties.Resources.MESSAGE_SAVEFAILED + ex.Message) == DialogResult.OK)
                        {
                            this.Close();

                            // リボン使用可状態に
                            Globals.Ribbons.AddInRibbon.saveImageSplitButton.Enabled = true;
                            Globals.Ribbons.AddInRibbon.saveVideoButton.Enabled = true;
                            Globals.Ribbons.AddInRibbon.settingButton.Enabled = true;
                        }
                    }
                    else // WEB API系エラー
                    {
                        // The cast holds because the type was just compared to WebException
                        // exactly.
                        WebException webexception = (WebException)ex;

                        // Any status other than ProtocolError means no HTTP status line was
                        // received, so there is no status code to inspect.
                        if (webexception.Status != WebExceptionStatus.ProtocolError)
                        {
                            string message = Properties.Resources.MESSAGE_SAVEFAILED + webexception.Message;

                            // DNS, proxy DNS and connection failures all show the fixed
                            // server-access message instead of the exception text.
                            if ((webexception.Status == WebExceptionStatus.NameResolutionFailure) ||
                                (webexception.Status == WebExceptionStatus.ProxyNameResolutionFailure) ||
                                (webexception.Status == WebExceptionStatus.ConnectFailure))
                            {
                                message = Properties.Resources.MESSAGE_SAVEFAILED + Properties.Resources.ERROR_SERVERACCESSFAILED;
                            }

                            if (MessageBox.Show(message) == DialogResult.OK)
                            {
                                this.Close();

                                // リボン使用可状態に
                                Globals.Ribbons.AddInRibbon.saveImageSplitButton.Enabled = true;
                                Globals.Ribbons.AddInRibbon.saveVideoButton.Enabled = true;
                                Globals.Ribbons.AddInRibbon.settingButton.Enabled = true;
                            }
                            // Returning here keeps the HTTP branch below from running on a
                            // WebException that has no HTTP status.
                            return;
                        }

                        // A protocol error can still come without a response object, so it is
                        // checked before the status code is read.
                        HttpWebResponse response = (HttpWebResponse)webexception.Response;
                        if (response == null)
                        {
                            if (MessageBox.Show(webexception.Message) == DialogResult.OK)
                            {
                                this.Close();

                                //リボン使用可状態に
                                Globals.Ribbons.AddInRibbon.saveImageSplitButton.Enabled = true;
                                Globals.Ribbons.AddInRibbon.saveVideoButton.Enabled = true;
                                Globals.Ribbons.AddInRibbon.settingButton.Enabled = true;
                            }
                            return;
                        }

                        // A 401 leads to one refresh attempt, and only when a refresh token is
                        // held. If the refresh fails, refreshAccessToken clears
                        // canUseRefreshToken, shows its own message, closes the form, and no
                        // retry follows. Without a refresh token the login error is shown.
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // The 401 response is closed before refreshAccessToken and the rerun
                            // make new requests.
                            response.Close();
                            if (currentToken.curRefreshToken != null)
                            {
                                // The refresh uses currentToken.curRefreshToken, which the first
                                // login inside saveVideoToCms stored.
                                refreshAccessToken();
                                if (canUseRefreshToken)
                                {
                                    // After a successful refresh the whole upload runs again.
                                    // saveVideoToCms logs in anew with the refresh token from the
                                    // settings. A failure of this second run is shown here.
                                    try
                                    {
                                        this.saveVideoToCms();
                                    }
                                    catch (Exception retryException)
                                    {
                                        logWriter.writeLog(Properties.Resources.LOG_VIDEO + retryException.ToString(), "error");
                                        if (MessageBox.Show(Properties.Resources.MESSAGE_SAVEFAILED + retryException.Message) == DialogResult.OK)
                                        {
                                            this.cancelUpload();
                                        }
                                    }
                                }
                            }
                            else if (MessageBox.Show(Properties.Resources.LOG_NG_LOGIN + ":" + Properties.Resources.ERROR_REFRESHTOKENINVALID) == DialogResult.OK)
                            {
                                this.cancelUpload();
                            }
                        }
                        else
                        {
                            // Built from the HTTP status and, for codes below 500, from the JSON
                            // error body.
                            string strApiReturnErrorMessage;

                            // For 5xx responses the body is not read; the fixed server-error text
                            // is shown instead.
                            if ((int)(response.StatusCode) >= 500)
                            {
                                response.Close();
                                strApiReturnErrorMessage = Properties.Resources.ERROR_SERVERERROR;
                            }
                            else
                            {
                                //レスポンス取得失敗ならエラー内容をJSONから取り出してエラーメッセージを格納.
                                using (Stream responseStream = response.GetResponseStream())
                                using (StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8))
                                {
                                    // The body is read as JSON with a numeric code and a message.
                                    // The server's message is the default, and the switches below
                                    // replace it for known codes: a 403 with code 9 shows
                                    // ERROR_403_CONTENTSMAX, while a 400 with code 5 or any
                                    // unlisted code keeps the server's text.
                                    errorResponse errorResContent = JsonConvert.DeserializeObject<errorResponse>(streamReader.ReadToEnd());
                                    strApiReturnErrorMessage = errorResContent.message;
                                    // エラーをちゃんと識別
                                    if (response.StatusCode == HttpStatusCode.BadRequest)
                                    {
                                        // Only the 400 codes 3, 4, 6, 11 and 13 are mapped to
                                        // resource texts here.
                                        switch (errorResContent.code)
                                        {
                                            case 3:
                                                strApiReturnErrorMessage = Properties.Resources.ERROR_400_REQUESTERROR;
                                                break;
                                            case 4:
                                                strApiReturnErrorMessage = Properties.Resources.ERROR_400_FILETYPEERROR;
                                                break;
                                            case 5:
                                                break;
                                            case 6:
                                                strApiReturnErrorMessage = Properties.Resources.ERROR_400_FOLDERNOTEXIST;
                                                break;
                                            case 11:
                                                strApiReturnErrorMessage = Properties.Resources.ERROR_400_FILENOTEXIST;
                                                break;
                                            case 13:
                                                strApiReturnErrorMessage = Properties.Resources.ERROR_400_FILEERROR;
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    if (response.StatusCode == HttpStatusCode.Forbidden)
                                    {
                                        // Only the 403 codes 7, 8, 9, 10, 12 and 16 are mapped to
                                        // resource texts here.
                                        switch (errorResContent.code)
                                        {
                                            case 7:
                                                strApiReturnErrorMessage = Properties.Resources.ERROR_403_FOLDERACCESSERROR;
                                                break;
                                            case 8:
                                                strApiReturnErrorMessage = Properties.Resources.ERROR_403_FOLDERTYPEERROR;
                                                break;
                                            case 9:
                                                strApiReturnErrorMessage = Properties.Resources.ERROR_403_CONTENTSMAX;
                                                break;
                                            case 10:
                                                strApiReturnErrorMessage = Properties.Resources.ERROR_403_CONTENTSMAXINFOLDER;
                                                break;
                                            case 12:
                                                strApiReturnErrorMessage = Properties.Resources.ERROR_403_DISCFULL;
                                                break;
                                            case 16:
                                                strApiReturnErrorMessage = Properties.Resources.ERROR_403_UNAUTHORIZEDCONTENT;
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }

                            // Every HTTP error below 500 and every 5xx ends in this save-failed
                            // message, after which the form closes and the ribbon comes back.
                            if (MessageBox.Show(Properties.Resources.MESSAGE_SAVEFAILED + strApiReturnErrorMessage) == DialogResult.OK)
                            {
                                this.Close();

                                // リボン使用可状態に
                                Globals.Ribbons.AddInRibbon.saveImageSplitButton.Enabled = true;
                                Globals.Ribbons.AddInRibbon.saveVideoButton.Enabled = true;
                                Globals.Ribbons.AddInRibbon.settingButton.Enabled = true;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 動画をCMS APIを用いてアップロード
        /// </summary>
        private void saveVideoToCms()
        {
            // Uploads the exported video and creates its CMS content in three steps: log in,
            // upload the file, create the media object. It throws on any failure and leaves the
            // error reporting to the completion handler.
            PowerPoint.Application pptApplication = Globals.ThisAddIn.Application;
            PowerPoint.DocumentWindow activeWindow = pptApplication.ActiveWindow;

            // 再アップロードを試行可能にしておく
            this.canUseRefreshToken = true;

            // プログレスバー関連
            this.StepNameLabel.Text = "ステップ2/3 アップロード中です...";
            this.slideProgressLabel.Text = "";

            // 事前にアクセストークンを一つ入手
            responseToken firstToken = webapi.authentication(null, null, currentSettingData.refreshToken);
            // This path always logs in with the refresh token from the settings, unlike the slide
            // paths, which skip the login when an access token is already held. The returned
            // access and refresh tokens replace the shared ones.
            currentToken.curAccessToken = firstToken.accessToken;
            currentToken.curRefreshToken = firstToken.refreshToken;

            string fileName = activeWindow.Caption;
            // Rebuilt exactly as in backgroundWorker_saveVideo_DoWork from the same caption,
            // folder and extension, so it names the file that export wrote.
            string localPath = currentSettingData.localFolderPath + @"\" + fileName + this.videoExtension;

            // ファイルの存在確認
            if (!File.Exists(localPath))
            {
                // The export can report Done without the file being present at this path, for
                // example if the caption has changed since the export; the upload stops here in
                // that case.
                throw new FileNotFoundException(Properties.Resources.ERROR_FILENOTFOUND);
            }

            // MediaFileのアップロード
            FileInfo fInfo = new FileInfo(localPath);
            // 2 * 1024 * 1024 is 2,097,152 as an int, and multiplying by 1024L makes the product
            // the long 2,147,483,648. Without the L the product would overflow an int. A file of
            // exactly 2 GiB is already rejected.
            if (fInfo.Length >= 2 * 1024 * 1024 * 1024L) // 2GB以上は不可
            {
                throw new Exception(Properties.Resources.ERROR_FILESIZEOVER);
            }

            // The returned id is the media file reference that the content created below points
            // to.
            string mediaFileId = webapi.uploadMediaFile(currentToken.curAccessToken, localPath, videoFileType);

            this.logWriter.writeLog(Properties.Resources.LOG_VIDEO + Properties.Resources.LOG_OK_UPLOAD, "correct");

            // CMS上でのコンテンツの作成
            this.StepNameLabel.Text = "ステップ3/3 コンテンツ作成中です...";

            // The content record is created separately from the file upload, so a failure here
            // leaves an uploaded file without content.
            mediaObject contentInfo = new mediaObject();

            //creare message
            contentInfo.mediaType = "video";
            contentInfo.parentContainerId = currentSettingData.folderIdForUpload;
            string cmsContentName = fileName;
            // CMS names are capped at 100 characters: a 130-character caption keeps its first 100.
            if (cmsContentName.Length > 100)
            {
                cmsContentName = cmsContentName.Substring(0, 100);
            }
            contentInfo.name = cmsContentName;
            contentInfo.source = mediaFileId;
            // No background image is set for video content.
            contentInfo.backgroundImageId = null;

            //send
            webapi.createMediaObject(currentToken.curAccessToken, contentInfo);

            logWriter.writeLog(Properties.Resources.LOG_VIDEO + Properties.Resources.LOG_OK_CREATE, "correct");

            // リボンボタン復活
            Globals.Ribbons.AddInRibbon.saveImageSplitButton.Enabled = true;
            // The ribbon comes back before the success message, so it is usable even while the
            // message box is open.
            Globals.Ribbons.AddInRibbon.saveVideoButton.Enabled = true;
            Globals.Ribbons.AddInRibbon.settingButton.Enabled = true;

            this.StepNameLabel.Text = "全ての処理が完了しました。";
            this.loadingPictureBox.Visible = false;

            // The form closes only after the success message is confirmed.
            if (MessageBox.Show(Properties.Resources.MESSAGE_SAVEOK) == DialogResult.OK)
            {
                this.Close();
            }
        }


        /// <summary>
        /// スライド画像エクスポート時
        /// </summary>
        private void backgroundWorker_saveAllSlides_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Exports each non-hidden slide of the active presentation to PNG, then uploads it and
            // creates an image content for it, one slide at a time. Any exception ends the loop
            // and reaches the completion handler as e.Error.
            BackgroundWorker worker = sender as BackgroundWorker;

            PowerPoint.Application pptApplication = Globals.ThisAddIn.Application;
            PowerPoint.Presentation activePresentation = pptApplication.ActivePresentation;
            PowerPoint.DocumentWindow activeWindow = pptApplication.ActiveWindow;

            // 設定値読み込み
            this.readCurrentSettingData();

            // 保存パスを作成
            string fileName = Path.GetFileNameWithoutExtension(activeWindow.Caption);
            // With caption deck.pptx the extension is removed, so the files are named deck-1.png,
            // deck-2.png and so on.
            string saveFolderPath = currentSettingData.localFolderPath;

            // Checked before the login or any export, so a missing upload folder fails without
            // touching the slides.
            if (this.currentSettingData.folderIdForUpload == 0)
            {
                throw new System.Exception(Properties.Resources.ERROR_FOLDERNOTSET);
            }

            // 再度アップロードを試みる事が出来る状態にしておく
            this.canUseRefreshToken = true;

            // 事前にアクセストークンを一つ入手しておく
            if (string.IsNullOrWhiteSpace(currentToken.curAccessToken) && !string.IsNullOrWhiteSpace(currentSettingData.refreshToken))
            {
                // Logs in only when no access token is held yet and the settings contain a refresh
                // token. On a rerun after a 401 the refreshed token is already held, so this step
                // is skipped.
                responseToken curToken = webapi.authentication(null, null, currentSettingData.refreshToken);
                currentToken.curAccessToken = curToken.accessToken;
                currentToken.curRefreshToken = curToken.refreshToken;
            }

            // 保存
            int allCount = activePresentation.Slides.Count;
            // PowerPoint collections are 1-based, so i runs from 1 (on a rerun, the first slide not
            // yet saved) to Count inclusive.
            for (int i = firstSlideToSave; i <= allCount; i++)
            {
                // Cancellation is checked once per slide, before its export, so a slide already
                // being exported or uploaded finishes first.
                if (worker.CancellationPending) // Thread Cancel requested
                {
                    logWriter.writeLog(Properties.Resources.LOG_ALLSLIDE + Properties.Resources.LOG_CANCEL, "correct");
                    break;
                }

                // 保存ファイルパスを作成
                string savePath = saveFolderPath + @"\" + fileName + "-" + activePresentation.Slides[i].SlideIndex + ".png";

                // 非表示スライドは出力しない
                if (activePresentation.Slides[i].SlideShowTransition.Hidden == Office.MsoTriState.msoFalse)
                {
                    // 保存先フォルダパスの存在確認
                    if (!Directory.Exists(saveFolderPath))
                    {
                        // The folder is checked again for each visible slide, so a folder removed
                        // during the run stops the job at the next slide.
                        throw new DirectoryNotFoundException(Properties.Resources.ERROR_LOCALFOLDERNOTFOUND);
                    }

                    // スライド画像のエクスポート
                    activePresentation.Slides[i].Export(savePath, "PNG", 0, 0);

                    // 保存ファイルパスの存在確認
                    if (!File.Exists(savePath))
                    {
                        // Export reports no result, so the file's presence is the only sign that
                        // it was written.
                        throw new FileNotFoundException(Properties.Resources.ERROR_FILENOTFOUND);
                    }

                    logWriter.writeLog(Properties.Resources.LOG_ALLSLIDE + Properties.Resources.LOG_OK_EXPORT, "correct");

                    // MediaFileのアップロード
                    FileInfo fInfo = new FileInfo(savePath);
                    // The same 2 GiB limit as for video, computed in long arithmetic.
                    if (fInfo.Length >= 2 * 1024 * 1024 * 1024L) // 2GB以上は不可
                    {
                        throw new System.Exception(Properties.Resources.ERROR_FILESIZEOVER);
                    }
                    // Each slide gets its own upload and its own content record, so slides before
                    // a failure stay on the CMS.
                    string mediaFileId = webapi.uploadMediaFile(currentToken.curAccessToken, savePath, "image/png");

                    logWriter.writeLog(Properties.Resources.LOG_ALLSLIDE + Properties.Resources.LOG_OK_UPLOAD, "correct");

                    // CMS上でのコンテンツの作成
                    mediaObject contentInfo = new mediaObject();

                    //creare message
                    contentInfo.mediaType = "image";
                    contentInfo.parentContainerId = currentSettingData.folderIdForUpload;
                    // Named after the slide's position in the presentation, for example deck-3 for
                    // the third slide, cut to 100 characters.
                    string cmsContentName = fileName + "-" + activePresentation.Slides[i].SlideIndex;
                    if (cmsContentName.Length > 100)
                    {
                        cmsContentName = cmsContentName.Substring(0, 100);
                    }
                    contentInfo.name = cmsContentName;
                    string playbackDuration = null;
                    // A playback duration is sent only for slides that advance on a timer; all
                    // other slides keep null.
                    if (activePresentation.Slides[i].SlideShowTransition.AdvanceOnTime == Office.MsoTriState.msoTrue) {
                        // AdvanceTime is in seconds and is truncated by the int cast: 2.7 becomes
                        // 2 seconds, while anything under 1 second sends no duration.
                        if (activePresentation.Slides[i].SlideShowTransition.AdvanceTime >= 1) { // 1秒未満は設定しない
                            var ts = new TimeSpan(0, 0, (int)activePresentation.Slides[i].SlideShowTransition.AdvanceTime);

                            // Durations of a full day or more are rejected: 86,400 seconds gives
                            // 1.00:00:00 and throws, while 86,399 seconds gives 23:59:59 and
                            // passes.
                            if (ts.CompareTo(new TimeSpan(24, 0, 0)) >= 0)
                            {
                                throw new System.Exception(Properties.Resources.ERROR_SLIDETIMEOVER);
                            }

                            // TimeSpan.ToString gives hh:mm:ss for durations under a day, such as
                            // 00:00:02 for 2 seconds or 01:30:00 for 5,400 seconds.
                            playbackDuration = ts.ToString();
                        }
                    }
                    contentInfo.playbackDuration = playbackDuration;
                    contentInfo.source = mediaFileId;
                    contentInfo.backgroundImageId = null;

                    //send
                    webapi.createMediaObject(currentToken.curAccessToken, contentInfo);

                    logWriter.writeLog(Properties.Resources.LOG_ALLSLIDE + Properties.Resources.LOG_OK_CREATE, "correct");
                }

                // The slide number travels in UserState and is what the dialog displays; hidden
                // slides still report progress.
                worker.ReportProgress((i / allCount) * 100, i);
                // Advanced only after the slide's content has been created, so a failure mid-slide
                // leaves it on that slide and the rerun after a token refresh starts with it
                // again.
                firstSlideToSave = i + 1;
            }
        }


        /// <summary>
        /// プログレスバー更新時
        /// </summary>
        private void backgroundWorker_saveAllSlides_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The slide number reported by DoWork; the total is read again from the active
            // presentation on the UI thread, giving text such as 3 / 10.
            int i = (int)e.UserState;
            PowerPoint.Application pptApplication = Globals.ThisAddIn.Application;
            PowerPoint.Presentation activePresentation = pptApplication.ActivePresentation;
            int allCount = activePresentation.Slides.Count;
            
            // 進捗のテキスト更新
            slideProgressLabel.Text = i.ToString() + " / " + allCount.ToString();
        }


        /// <summary>
        /// エクスポート終了後処理
        /// </summary>
        private void backgroundWorker_saveAllSlides_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after the all-slides worker stops. It handles a cancel, an
            // error from DoWork, or success; on a 401 it may start the same worker again.
            if (isCancelButtonClicked)
            {
                isCancelButtonClicked = false;
            }
            else if (e.Error != null)
            {
                // Logged in full before being classified, so the log keeps the stack trace even
                // when the message shows a mapped text.
                logWriter.writeLog(Properties.Resources.LOG_ALLSLIDE + e.Error.ToString(), "error");
                var exType = e.Error.GetType();

                // The login in DoWork rejected the refresh token from the settings; the upload
                // ends without a retry.
                if (exType == typeof(AuthTokenException)) // 認証エラー
                {
                    logWriter.writeLog(Properties.Resources.LOG_NG_LOGIN + ":" + e.Error.ToString(), "error");
                    this.canUseRefreshToken = false;

                    if (MessageBox.Show(Properties.Resources.LOG_NG_LOGIN + ":" + Properties.Resources.ERROR_REFRESHTOKENINVALID) == DialogResult.OK)
                    {
                        this.cancelUpload();
                    }
                }
                else if (exType != typeof(WebException)) // 認証エラー以外の一般例外
                {
                    // Local failures such as a missing folder, a missing PNG, the size limit or an
                    // over-long slide time end here with the exception's own message.
                    if (MessageBox.Show(Properties.Resources.MESSAGE_SAVEFAILED + e.Error.Message) == DialogResult.OK)
                    {
                        this.Close();

                        // リボン使用可状態に
                        Globals.Ribbons.AddInRibbon.saveImageSplitButton.Enabled = true;
                        Globals.Ribbons.AddInRibbon.saveVideoButton.Enabled = true;
                        Globals.Ribbons.AddInRibbon.settingButton.Enabled = true;
                    }
                }
                else // WEB API系エラー
                {
                    WebException webexception = (WebException)e.Error;
                    // Both a non-HTTP failure and a protocol error without a response end here, so
                    // the response used below is never null.
                    if (webexception.Status != WebExceptionStatus.ProtocolError || webexception.Response == null)
                    {
                        string message = Properties.Resources.MESSAGE_SAVEFAILED + webexception.Message;

                        if ((webexception.Status == WebExceptionStatus.NameResolutionFailure) ||
                            (webexception.Status == WebExceptionStatus.ProxyNameResolutionFailure) ||
                            (webexception.Status == WebExceptionStatus.ConnectFailure))
                        {
                            message = Properties.Resources.MESSAGE_SAVEFAILED + Properties.Resources.ERROR_SERVERACCESSFAILED;
                        }

                        if (MessageBox.Show(message) == DialogResult.OK)
                        {
                            this.Close();

                            // リボン使用可状態に
                            Globals.Ribbons.AddInRibbon.saveImageSplitButton.Enabled = true;
                            Globals.Ribbons.AddInRibbon.saveVideoButton.Enabled = true;
                            Globals.Ribbons.AddInRibbon.settingButton.Enabled = true;
                        }

                        return;
                    }

                    // From here on the WebException carries an HTTP response with a status code.
                    HttpWebResponse response = (HttpWebResponse)webexception.Response;
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // Closed before the refresh request is sent.
                        response.Close();
                        if (currentToken.curRefreshToken != null)
                        {
                            // If the refresh fails, refreshAccessToken shows its own message and
                            // closes the form; canUseRefreshToken then stays false and no rerun
                            // starts.
                            refreshAccessToken();
                            if (canUseRefreshToken)
                            {
                                // RunWorkerAsync is allowed here because IsBusy is already false
                                // when RunWorkerCompleted is raised. The rerun starts at the first
                                // slide not yet saved, and DoWork skips its initial login because
                                // curAccessToken now holds the refreshed token.
                                this.backgroundWorker_saveAllSlides.RunWorkerAsync();
                            }
                        }
                        else if (MessageBox.Show(Properties.Resources.LOG_NG_LOGIN + ":" + Properties.Resources.ERROR_REFRESHTOKENINVALID) == DialogResult.OK)
                        {
                            this.cancelUpload();
                        }
                    }
                    else
                    {
                        string strApiReturnErrorMessage;

                        // 5xx responses get the fixed server-error text without the body being
                        // read.
                        if ((int)(response.StatusCode) >= 500) // SERVER ERROR
                        {
                            response.Close();
                            strApiReturnErrorMessage = Properties.Resources.ERROR_SERVERERROR;
                        }
                        else
                        {
                            //レスポンス取得失敗ならエラー内容をJSONから取り出してエラーメッセージを格納.
                            using (Stream responseStream = response.GetResponseStream())
                            using (StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8))
                            {
                                // The server message is the default; the same code mapping as in
                                // the video handler replaces it for the listed 400 and 403 codes.
                                errorResponse errorResContent = JsonConvert.DeserializeObject<errorResponse>(streamReader.ReadToEnd());
                                strApiReturnErrorMessage = errorResContent.message;
                                if (response.StatusCode == HttpStatusCode.BadRequest)
                                {
                                    switch (errorResContent.code)
                                    {
                                        case 3:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_400_REQUESTERROR;
                                            break;
                                        case 4:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_400_FILETYPEERROR;
                                            break;
                                        case 5:
                                            break;
                                        case 6:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_400_FOLDERNOTEXIST;
                                            break;
                                        case 11:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_400_FILENOTEXIST;
                                            break;
                                        case 13:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_400_FILEERROR;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                if (response.StatusCode == HttpStatusCode.Forbidden)
                                {
                                    switch (errorResContent.code)
                                    {
                                        case 7:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_403_FOLDERACCESSERROR;
                                            break;
                                        case 8:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_403_FOLDERTYPEERROR;
                                            break;
                                        case 9:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_403_CONTENTSMAX;
                                            break;
                                        case 10:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_403_CONTENTSMAXINFOLDER;
                                            break;
                                        case 12:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_403_DISCFULL;
                                            break;
                                        case 16:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_403_UNAUTHORIZEDCONTENT;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }

                        // Slides finished before the failure stay uploaded; firstSlideToSave is
                        // not reset here.
                        if (MessageBox.Show(Properties.Resources.MESSAGE_SAVEFAILED + strApiReturnErrorMessage) == DialogResult.OK)
                        {
                            this.Close();

                            // リボン使用可状態に
                            Globals.Ribbons.AddInRibbon.saveImageSplitButton.Enabled = true;
                            Globals.Ribbons.AddInRibbon.saveVideoButton.Enabled = true;
                            Globals.Ribbons.AddInRibbon.settingButton.Enabled = true;
                        }
                    }
                }
            }
            else
            {
                // No error and no cancel: every slide was processed. The animation stops, and the
                // form closes after the success message is confirmed.
                this.loadingPictureBox.Visible = false;
                if (MessageBox.Show(Properties.Resources.MESSAGE_SAVEOK) == DialogResult.OK)
                {
                    this.Close();
                    // リボン使用可状態に
                    Globals.Ribbons.AddInRibbon.saveImageSplitButton.Enabled = true;
                    Globals.Ribbons.AddInRibbon.saveVideoButton.Enabled = true;
                    Globals.Ribbons.AddInRibbon.settingButton.Enabled = true;
                }
            }
        }


        /// <summary>
        /// 選択したスライドの出力時
        /// </summary>
        private void backgroundWorker_saveSelectedSlides_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Exports, uploads and creates content for each slide in the current selection, in the
            // order of the SlideRange. It follows the same steps as the all-slides worker, with
            // the differences noted below.
            BackgroundWorker worker = sender as BackgroundWorker;

            PowerPoint.Application pptApplication = Globals.ThisAddIn.Application;
            PowerPoint.DocumentWindow activeWindow = pptApplication.ActiveWindow;

            // 設定値読み込み
            readCurrentSettingData();

            // 保存パスを作成
            string fileName = activeWindow.Caption;
            // The caption is used as it stands here, without removing an extension, so with
            // caption deck.pptx a file is named deck.pptx-3.png.
            string saveFolderPath = currentSettingData.localFolderPath;

            // Thrown as ArgumentException, which is not a WebException, so it still reaches the
            // general branch and its save-failed message.
            if (currentSettingData.folderIdForUpload == 0)
            {
                throw new System.ArgumentException(Properties.Resources.ERROR_FOLDERNOTSET);
            }

            // 選択したスライドの情報を取得
            PowerPoint.SlideRange selectedSlideRange = activeWindow.Selection.SlideRange;

            // 再度アップロードを試みる事が出来る状態にしておく
            this.canUseRefreshToken = true;

            // 事前にアクセストークンを一つ入手しておく
            if (string.IsNullOrWhiteSpace(currentToken.curAccessToken) && !string.IsNullOrWhiteSpace(currentSettingData.refreshToken))
            {
                // Logs in only when no access token is held yet, which also makes a rerun after a
                // refresh skip this step.
                responseToken curToken = webapi.authentication(null, null, currentSettingData.refreshToken);
                currentToken.curAccessToken = curToken.accessToken;
                currentToken.curRefreshToken = curToken.refreshToken;
            }

            // 保存
            for (int i = firstSlideToSave; i <= selectedSlideRange.Count; i++)
            {
                // Thread Cancel requested
                if (worker.CancellationPending)
                {
                    // The cancel check runs before each selected slide, so the slide in progress
                    // finishes first.
                    logWriter.writeLog(Properties.Resources.LOG_SELECTEDSLIDE + Properties.Resources.LOG_CANCEL, "correct");
                    break;
                }

                // 保存ファイルパスを作成
                string savePath = saveFolderPath + @"\" + fileName + "-" + selectedSlideRange[i].SlideIndex + ".png";

                // 保存先フォルダパスの存在確認
                if (!Directory.Exists(saveFolderPath))
                {
                    // Checked for every selected slide, so removing the folder during the run
                    // stops the job at the next slide.
                    throw new DirectoryNotFoundException(Properties.Resources.ERROR_LOCALFOLDERNOTFOUND);
                }

                //// スライド設定値で画像を生成
                selectedSlideRange[i].Export(savePath, "PNG", 0, 0);

                // 保存ファイルパスの存在確認
                if (!File.Exists(savePath))
                {
                    // The file's presence is the only check that Export succeeded.
                    throw new FileNotFoundException(Properties.Resources.ERROR_FILENOTFOUND);
                }

                // Unlike the all-slides loop there is no hidden-slide filter, so a selected hidden
                // slide is exported and uploaded too.
                logWriter.writeLog(Properties.Resources.LOG_SELECTEDSLIDE + Properties.Resources.LOG_OK_EXPORT, "correct");

                // MediaFileのアップロード
                FileInfo fInfo = new FileInfo(savePath);
                // The same 2 GiB limit, computed in long arithmetic.
                if (fInfo.Length >= 2 * 1024 * 1024 * 1024L) // 2GB以上は不可
                {
                    throw new System.Exception(Properties.Resources.ERROR_FILESIZEOVER);
                }
                // Uploaded as image/png; the returned id becomes the content's source below.
                string mediaFileId = webapi.uploadMediaFile(currentToken.curAccessToken, savePath, "image/png");

                logWriter.writeLog(Properties.Resources.LOG_SELECTEDSLIDE + Properties.Resources.LOG_OK_UPLOAD, "correct");

                // CMS上でのコンテンツの作成
                mediaObject contentInfo = new mediaObject();

                //creare message
                contentInfo.mediaType = "image";
                contentInfo.parentContainerId = currentSettingData.folderIdForUpload;
                // i counts positions in the selection, but the name uses the position in the
                // presentation: selecting slides 2 and 5 gives names ending -2 and -5, not -1 and
                // -2.
                string cmsContentName = fileName + "-" + selectedSlideRange[i].SlideIndex;
                if (cmsContentName.Length > 100)
                {
                    cmsContentName = cmsContentName.Substring(0, 100);
                }
                contentInfo.name = cmsContentName;
                string playbackDuration = null;
                // As in the all-slides loop, a duration is sent only for slides that advance on a
                // timer.
                if (selectedSlideRange[i].SlideShowTransition.AdvanceOnTime == Office.MsoTriState.msoTrue)
                {
                    if (selectedSlideRange[i].SlideShowTransition.AdvanceTime >= 1) //1秒未満は設定しない
                    {
                        // Truncated to whole seconds: 3.9 becomes 3, giving 00:00:03.
                        var ts = new TimeSpan(0, 0, (int)selectedSlideRange[i].SlideShowTransition.AdvanceTime);

                        // A day or more, 86,400 seconds and above, is refused with
                        // ERROR_SLIDETIMEOVER.
                        if (ts.CompareTo(new TimeSpan(24, 0, 0)) >= 0)
                        {
                            throw new System.Exception(Properties.Resources.ERROR_SLIDETIMEOVER);
                        }

                        playbackDuration = ts.ToString();
                    }
                }
                contentInfo.playbackDuration = playbackDuration;
                contentInfo.source = mediaFileId;
                contentInfo.backgroundImageId = null;

                //send
                webapi.createMediaObject(currentToken.curAccessToken, contentInfo);

                logWriter.writeLog(Properties.Resources.LOG_SELECTEDSLIDE + Properties.Resources.LOG_OK_CREATE, "correct");

                // i is the position within the selection, which the dialog shows against the
                // selection size.
                worker.ReportProgress((i / selectedSlideRange.Count) * 100, i);
                firstSlideToSave = i + 1;
            }
        }


        /// <summary>
        /// プログレスバー更新時
        /// </summary>
        private void backgroundWorker_saveSelectedSlides_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The total is the size of the selection as it is at the time of this update, read on
            // the UI thread, giving text such as 2 / 4.
            int i = (int)e.UserState;
            PowerPoint.Application pptApplication = Globals.ThisAddIn.Application;
            PowerPoint.DocumentWindow activeWindow = pptApplication.ActiveWindow;
            PowerPoint.SlideRange selectedSlideRange = activeWindow.Selection.SlideRange;
            int allCount = selectedSlideRange.Count;

            // 進捗のテキスト更新
            slideProgressLabel.Text = i.ToString() + " / " + allCount.ToString();
        }


        /// <summary>
        /// エクスポート終了後処理
        /// </summary>
        private void backgroundWorker_saveSelectedSlides_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Same structure as the all-slides completion handler, but the rerun after a 401
            // starts the selected-slides worker.
            if (isCancelButtonClicked)
            {
                isCancelButtonClicked = false;
            }
            else if (e.Error != null)
            {
                logWriter.writeLog(Properties.Resources.LOG_SELECTEDSLIDE + e.Error.ToString(), "error");
                var exType = e.Error.GetType();

                // The refresh token from the settings was rejected; the run stops without a retry.
                if (exType == typeof(AuthTokenException)) // 認証エラー
                {
                    logWriter.writeLog(Properties.Resources.LOG_NG_LOGIN + ":" + e.Error.ToString(), "error");
                    this.canUseRefreshToken = false;

                    if (MessageBox.Show(Properties.Resources.LOG_NG_LOGIN + ":" + Properties.Resources.ERROR_REFRESHTOKENINVALID) == DialogResult.OK)
                    {
                        this.cancelUpload();
                    }
                }
                else if (exType != typeof(WebException)) // 認証エラー以外の一般例外
                {
                    // Local failures, including the ArgumentException for a missing upload folder,
                    // end here with the exception's message.
                    if (MessageBox.Show(Properties.Resources.MESSAGE_SAVEFAILED + e.Error.Message) == DialogResult.OK)
                    {
                        this.Close();

                        // リボン使用可状態に
                        Globals.Ribbons.AddInRibbon.saveImageSplitButton.Enabled = true;
                        Globals.Ribbons.AddInRibbon.saveVideoButton.Enabled = true;
                        Globals.Ribbons.AddInRibbon.settingButton.Enabled = true;
                    }
                }
                else // WEB API系エラー
                {
                    WebException webexception = (WebException)e.Error;

                    // Non-HTTP failures and protocol errors without a response both end here,
                    // which keeps the cast and status read below from seeing null.
                    if (webexception.Status != WebExceptionStatus.ProtocolError || webexception.Response == null)
                    {
                        string message = Properties.Resources.MESSAGE_SAVEFAILED + webexception.Message;

                        if ((webexception.Status == WebExceptionStatus.NameResolutionFailure) ||
                            (webexception.Status == WebExceptionStatus.ProxyNameResolutionFailure) ||
                            (webexception.Status == WebExceptionStatus.ConnectFailure))
                        {
                            message = Properties.Resources.MESSAGE_SAVEFAILED + Properties.Resources.ERROR_SERVERACCESSFAILED;
                        }

                        if (MessageBox.Show(message) == DialogResult.OK)
                        {
                            this.Close();

                            // リボン使用可状態に
                            Globals.Ribbons.AddInRibbon.saveImageSplitButton.Enabled = true;
                            Globals.Ribbons.AddInRibbon.saveVideoButton.Enabled = true;
                            Globals.Ribbons.AddInRibbon.settingButton.Enabled = true;
                        }

                        return;
                    }

                    // Only HTTP responses reach this point.
                    HttpWebResponse response = (HttpWebResponse)webexception.Response;

                    // A 401 leads to at most one refresh per failure; another 401 on the rerun
                    // comes back here and refreshes again with the newer refresh token.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        response.Close();
                        if (currentToken.curRefreshToken != null)
                        {
                            // A failed refresh shows its own message and closes the form, leaving
                            // canUseRefreshToken false so no rerun starts.
                            refreshAccessToken();
                            if (canUseRefreshToken)
                            {
                                // This is the same rerun as on the all-slides path. It starts from
                                // the first selected slide not yet saved and uses the refreshed
                                // access token.
                                this.backgroundWorker_saveSelectedSlides.RunWorkerAsync();
                            }
                        }
                        else if (MessageBox.Show(Properties.Resources.LOG_NG_LOGIN + ":" + Properties.Resources.ERROR_REFRESHTOKENINVALID) == DialogResult.OK)
                        {
                            this.cancelUpload();
                        }
                    }
                    else
                    {
                        string strApiReturnErrorMessage;

                        // For 5xx responses the body is skipped and the fixed server-error text is
                        // shown.
                        if ((int)(response.StatusCode) >= 500)
                        {
                            response.Close();
                            strApiReturnErrorMessage = Properties.Resources.ERROR_SERVERERROR;
                        }
                        else
                        {
                            //レスポンス取得失敗ならエラー内容をJSONから取り出してエラーメッセージを格納.
                            using (Stream responseStream = response.GetResponseStream())
                            using (StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8))
                            {
                                // The JSON body supplies the code and the default message; the
                                // switches below map the listed 400 and 403 codes to resource
                                // texts.
                                errorResponse errorResContent = JsonConvert.DeserializeObject<errorResponse>(streamReader.ReadToEnd());
                                strApiReturnErrorMessage = errorResContent.message;
                                if (response.StatusCode == HttpStatusCode.BadRequest)
                                {
                                    switch (errorResContent.code)
                                    {
                                        case 3:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_400_REQUESTERROR;
                                            break;
                                        case 4:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_400_FILETYPEERROR;
                                            break;
                                        case 5:
                                            break;
                                        case 6:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_400_FOLDERNOTEXIST;
                                            break;
                                        case 11:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_400_FILENOTEXIST;
                                            break;
                                        case 13:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_400_FILEERROR;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                if (response.StatusCode == HttpStatusCode.Forbidden)
                                {
                                    switch (errorResContent.code)
                                    {
                                        case 7:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_403_FOLDERACCESSERROR;
                                            break;
                                        case 8:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_403_FOLDERTYPEERROR;
                                            break;
                                        case 9:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_403_CONTENTSMAX;
                                            break;
                                        case 10:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_403_CONTENTSMAXINFOLDER;
                                            break;
                                        case 12:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_403_DISCFULL;
                                            break;
                                        case 16:
                                            strApiReturnErrorMessage = Properties.Resources.ERROR_403_UNAUTHORIZEDCONTENT;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }

                        // The form closes and the ribbon comes back after the message is
                        // confirmed; slides uploaded before the failure stay on the CMS.
                        if (MessageBox.Show(Properties.Resources.MESSAGE_SAVEFAILED + strApiReturnErrorMessage) == DialogResult.OK)
                        {
                            this.Close();

                            // リボン使用可状態に
                            Globals.Ribbons.AddInRibbon.saveImageSplitButton.Enabled = true;
                            Globals.Ribbons.AddInRibbon.saveVideoButton.Enabled = true;
                            Globals.Ribbons.AddInRibbon.settingButton.Enabled = true;
                        }
                    }
                }
            }
            else
            {
                // Success: every selected slide was processed without an error or a cancel.
                this.loadingPictureBox.Visible = false;

                if (MessageBox.Show(Properties.Resources.MESSAGE_SAVEOK) == DialogResult.OK)
                {
                    this.Close();
                    // リボン使用可状態に
                    Globals.Ribbons.AddInRibbon.saveImageSplitButton.Enabled = true;
                    Globals.Ribbons.AddInRibbon.saveVideoButton.Enabled = true;
                    Globals.Ribbons.AddInRibbon.settingButton.Enabled = true;
                }
            }
        }


        /// <summary>
        /// 中断を押したとき
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Shares its path with the authentication failures, which also call cancelUpload.
            cancelUpload();
        }


        /// <summary>
        /// 行動を中断する
        /// </summary>
        private void cancelUpload()
        {
            // BackgroundWorkerを中断
            if (currentBackgroundWorker.WorkerSupportsCancellation)
            {
                // CancelAsync only sets CancellationPending. The worker stops at its next check,
                // between slides or in the video polling loop, so work in progress finishes, while
                // the form closes right away.
                currentBackgroundWorker.CancelAsync();
                // Set after CancelAsync so that the next completion handler skips its messages
                // instead of reporting a result.
                this.isCancelButtonClicked = true;
                // The form closes at once, without waiting for the worker to stop.
                this.Close();

                // リボン使用可状態に
                Globals.Ribbons.AddInRibbon.saveImageSplitButton.Enabled = true;
                Globals.Ribbons.AddInRibbon.saveVideoButton.Enabled = true;
                Globals.Ribbons.AddInRibbon.settingButton.Enabled = true;
            }
        }

        /// <summary>
        /// 設定値ファイルから設定値を読み込む
        /// </summary>
        private void readCurrentSettingData()
        {
            // ファイルの存在確認
            if (File.Exists(this.settingFilePath))
            {
                // jsonを読み込む
                using (StreamReader sr = new StreamReader(this.settingFilePath))
                {
                    string jsonStr = sr.ReadToEnd();
                    // Deserializing replaces the whole settings object, so every value comes from
                    // the file as read now.
                    this.currentSettingData = JsonConvert.DeserializeObject<saveSettingData>(jsonStr);
                }

                // プロキシの設定
                this.setProxy();
            }
            else
            {
                // Without the file, no folder or token is known, so every job stops here; the
                // exception reaches the user through e.Error or the refresh handler.
                throw new FileNotFoundException(Properties.Resources.ERROR_NOSETTINGFILE);
            }
        }

        /// <summary>
        /// プロキシの設定を行う
        /// </summary>
        private void setProxy()
        {
            // WebRequest.DefaultWebProxy is a global default, so this setting applies to every
            // later WebRequest made in the add-in, not only to this form's calls.
            if (currentSettingData.useProxy) //プロキシ有効ならプロキシ設定行う
            {
                if (String.IsNullOrWhiteSpace(currentSettingData.proxyAddress))
                {
                    // An empty address with the proxy enabled falls back to the system's proxy
                    // configuration.
                    System.Net.WebRequest.DefaultWebProxy = System.Net.WebRequest.GetSystemWebProxy(); //プロキシアドレスが空だったらシステムデフォルト
                }
                else
                {
                    System.Net.WebProxy proxy = new System.Net.WebProxy(currentSettingData.proxyAddress + ":" + currentSettingData.proxyPort);
                    System.Net.WebRequest.DefaultWebProxy = proxy;
                }
            }
            else //プロキシ無効ならプロキシ設定解除
            {
                // A null default proxy makes requests connect directly, ignoring any system proxy.
                System.Net.WebRequest.DefaultWebProxy = null;
            }
        }


        /// <summary>
        /// リフレッシュトークンを使ってアクセストークンをリフレッシュする
        /// </summary>
        private void refreshAccessToken()
        {
            // Exchanges the current refresh token for a new access and refresh pair. On failure it
            // clears canUseRefreshToken, shows a message and cancels the job, so callers check the
            // flag instead of catching exceptions.
            try
            {
                // Re-reading the settings also re-applies the proxy, so a proxy change made since
                // the job started takes effect for the refresh.
                readCurrentSettingData(); // 設定の読み込み
                // Uses the refresh token from the last login rather than the one in the settings
                // file.
                responseToken curToken = webapi.authentication(null, null, currentToken.curRefreshToken); // 認証
                currentToken.curAccessToken = curToken.accessToken;
                currentToken.curRefreshToken = curToken.refreshToken;
            }
            catch (AuthTokenException ex) // 認証エラー
            {
                // A rejected refresh token ends the job; the message tells the user the stored
                // token is invalid.
                logWriter.writeLog(Properties.Resources.LOG_NG_LOGIN + ":" + ex.ToString(), "error");
                this.canUseRefreshToken = false;

                if (MessageBox.Show(Properties.Resources.LOG_NG_LOGIN + ":" + Properties.Resources.ERROR_REFRESHTOKENINVALID) == DialogResult.OK)
                {
                    this.cancelUpload();
                }
            }
            catch (Exception ex) // その他エラー
            {
                logWriter.writeLog(Properties.Resources.LOG_NG_LOGIN + ":" + ex.ToString(), "error");

                // エラーメッセージ変換
                string errorMessage = ex.Message;
                // Only an exact WebException is mapped; any other exception shows its own message.
                if (ex.GetType() == typeof(WebException)) // WEB API系エラー
                {
                    WebException webexception = (WebException)ex;
                    // Without an HTTP status the failure is reported as a connection problem.
                    errorMessage = Properties.Resources.ERROR_CONNECTIONFAILURE;
                    if (webexception.Status == WebExceptionStatus.ProtocolError)
                    {
                        // 5xx responses are reported as a server error; other HTTP statuses are
                        // taken to mean the refresh token was refused.
                        if ((int)(((HttpWebResponse)webexception.Response).StatusCode) >= 500) // SERVER ERROR
                        {
                            errorMessage = Properties.Resources.ERROR_SERVERERROR;
                        }
                        else
                        {
                            errorMessage = Properties.Resources.ERROR_REFRESHTOKENINVALID;
                        }
                    }
                }

                // Cleared before the message so that the caller, which checks the flag after this
                // method returns, starts no rerun.
                this.canUseRefreshToken = false;
                if (MessageBox.Show(Properties.Resources.LOG_NG_LOGIN + ":" + errorMessage) == DialogResult.OK)
                {
                    this.cancelUpload();
                }
            }
        }

        /// <summary>
        /// Exclamation Iconにマウスオーバーしたとき
        /// </summary>
        private void warningPictureBox_MouseEnter(object sender, EventArgs e)
        {
            // SetToolTip replaces any earlier text for the control, so repeated hovers keep a
            // single tooltip with this resource text.
            warningToolTip.SetToolTip(this.warningPictureBox, Properties.Resources.MESSAGE_EXPORTCANCELBUTTON);
        }
    }

}
