/*
 * Handles the ribbon's button clicks. Each save button first runs isLogin, which needs a local
 * JSON settings file with a non-blank refresh token. It then checks the slide count, the window
 * caption length and, for video, the estimated playback time before opening a ProgressForm in the
 * matching mode. The settings path is built once per ribbon instance from resource strings under
 * the local application data folder. Whether that file exists decides, at load and again in
 * isLogin, if the image and video buttons are enabled; the remaining buttons open a settings
 * dialog or launch URLs from the app configuration.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using Newtonsoft.Json;
using PowerPointToCmsAddIn.Properties;
using Office = Microsoft.Office.Core;

namespace PowerPointToCmsAddIn
{
  public partial class AddInRibbon
  {
    // ProgressFormと同じ設定ファイル
    string settingFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), String.Format(Resources.INSTALL_DIR_PATH, Resources.COMPANY_NAME_EN, Resources.SERVICE_NAME_EN), "setting.json");
    /// <summary>
    /// Replaced by readCurrentSettingData on every isLogin call that finds the settings file, so it
    /// holds the most recently parsed settings.
    /// </summary>
    saveSettingData currentSettingData;
    /// <summary>
    /// Kept in a field, unlike the local ProgressForm variables in the other save handlers, so the
    /// video form stays referenced after the click handler returns.
    /// </summary>
    ProgressForm saveVideoProgressForm;

    private void AddInRibbon_Load(object sender, RibbonUIEventArgs e)
    {
      saveAllSlidesButton.ControlSize = Office.RibbonControlSize.RibbonControlSizeRegular;
      saveAllSlidesButton.ShowImage = false;

      saveSelectedSlidesButton.ControlSize = Office.RibbonControlSize.RibbonControlSizeRegular;
      saveSelectedSlidesButton.ShowImage = false;

      //設定ファイルがなければ、SplitButtonを使えなくする
      if (File.Exists(settingFilePath))
      {
        // Only the file's existence is checked at load; its contents are not read until a save
        // button is clicked.
        saveImageSplitButton.Enabled = true;
        saveVideoButton.Enabled = true;
      }
      else
      {
        saveImageSplitButton.Enabled = false;
        saveVideoButton.Enabled = false;
      }

      //設定ファイルに従ってヘルプボタンを表示もしくは非表示
      if (ConfigurationManager.AppSettings["useOnlineHelp"].Equals("false"))
      {
        // Only the exact, case-sensitive value "false" hides the help button; any other value
        // shows it.
        jumpHelpButton.Visible = false;
      }
      else
      {
        jumpHelpButton.Visible = true;
      }

    }

    private void settingButton_Click(object sender, RibbonControlEventArgs e)
    {
      SettingForm settingForm = new SettingForm();

      settingForm.ShowDialog();

    }

    //ZaldaTecCmsを開く
    private void jumpCmsButton_Click(object sender, RibbonControlEventArgs e)
    {
      // Process.Start with a URL opens it through the shell, normally in the default browser.
      Process.Start(ConfigurationManager.AppSettings["cmsUrl"]);
    }

    //ヘルプを開く
    private void jumpHelpButton_Click(object sender, RibbonControlEventArgs e)
    {
      Process.Start(ConfigurationManager.AppSettings["onlineHelpUrl"]);
    }

    //スライドを全て保存
    private void saveAllSlidesButton_Click(object sender, RibbonControlEventArgs e)
    {
      //設定ファイルに納められたrefreshTokenの有無を判定。
      if (!isLogin())
      {
        return;
      }

      Presentation activePresentation = Globals.ThisAddIn.Application.ActivePresentation;

      //コレクションカウントは100,ファイル名は256が上限
      if (Globals.ThisAddIn.Application.ActiveWindow.Caption.Count() <= 100)
      {
        // Reached when the window caption has at most 100 characters; a 120-slide deck, for
        // example, shows the slide-over error instead of opening the form.
        if (activePresentation.Slides.Count <= 100)
        {
          ProgressForm progressForm = new ProgressForm(ProgressForm.SAVEALL);
          progressForm.Show();
        }
        else
        {
          MessageBox.Show(Resources.ERROR_SLIDEOVER, "エラー");
        }
      }
      else
      {
        // A caption over 100 characters only warns: OK goes on to the same slide-count check as
        // above, Cancel ends the click without saving.
        if (MessageBox.Show(Resources.CONFIRM_FILENAMEOVER, "文字数超過", MessageBoxButtons.OKCancel) ==
            DialogResult.OK)
        {
          if (activePresentation.Slides.Count <= 100)
          {
            ProgressForm progressForm = new ProgressForm(ProgressForm.SAVEALL);
            progressForm.Show();
          }
          else
          {
            MessageBox.Show(Resources.ERROR_SLIDEOVER, "エラー");
          }
        }
      }
    }

    //スライドを選択して保存
    private void saveSelectedSlidesButton_Click(object sender, RibbonControlEventArgs e)
    {
      //設定ファイルに納められたrefreshTokenの有無を判定。
      if (!isLogin())
      {
        return;
      }

      DocumentWindow activeWindow = Globals.ThisAddIn.Application.ActiveWindow;

      //コレクションカウントは100,ファイル名は256が上限
      if (activeWindow.Caption.Length <= 100)
      {
        // Any exception raised while reading Selection.SlideRange is caught and reported with the
        // no-slide-selected message.
        try
        {
          if (activeWindow.Selection.SlideRange.Count <= 100)
          {
            ProgressForm progressForm = new ProgressForm(ProgressForm.SAVESELECTED);
            progressForm.Show();
          }
          else
          {
            MessageBox.Show(Resources.ERROR_SELECTSLIDEOVER, "エラー");
          }
        }
        catch
        {
          MessageBox.Show(Resources.ERROR_NOSLIDESELECT, "エラー");
        }
      }
      else
      {
        if (MessageBox.Show(Resources.CONFIRM_FILENAMEOVER, "文字数超過", MessageBoxButtons.OKCancel) ==
            DialogResult.OK)
        {
          try
          {
            if (activeWindow.Selection.SlideRange.Count <= 100)
            {
              ProgressForm progressForm = new ProgressForm(ProgressForm.SAVESELECTED);
              progressForm.Show();
            }
            else
            {
              MessageBox.Show(Resources.ERROR_SELECTSLIDEOVER, "エラー");
            }
          }
          catch
          {
            MessageBox.Show(Resources.ERROR_NOSLIDESELECT, "エラー");
          }
        }
      }
    }

    private void saveVideoButton_Click(object sender, RibbonControlEventArgs e)
    {
      //設定ファイルに納められたrefreshTokenの有無を判定。
      if (!isLogin())
      {
        return;
      }

      Microsoft.Office.Interop.PowerPoint.Application activeApp = Globals.ThisAddIn.Application;
      Presentation activePresentation = activeApp.ActivePresentation;
      DocumentWindow activeWindow = activeApp.ActiveWindow;

      Slides slides = activePresentation.Slides;

      float cumulativeTime = 0;

      // スライド送り時間（秒）をファイルの先頭スライドから順に確認しカウント
      for (int i = 1; i <= slides.Count; i++)
      {
        // A slide adds its own AdvanceTime only when it advances on time with a positive value;
        // every other slide counts 5 seconds. For example, slides timed at 3 s, untimed, and timed
        // at 0 s give 3 + 5 + 5 = 13 seconds.
        if (activePresentation.Slides[i].SlideShowTransition.AdvanceTime > 0 &&
            activePresentation.Slides[i].SlideShowTransition.AdvanceOnTime == Office.MsoTriState.msoTrue)
        {
          cumulativeTime += activePresentation.Slides[i].SlideShowTransition.AdvanceTime;
        }
        else
        {
          // エフェクトが定義されていない又は0秒の時は余白5秒を指定
          cumulativeTime += 5F;
        }
      }

      // The int cast drops the fraction, so 12.7 seconds becomes 12 before the limits below are
      // compared.
      TimeSpan ts = new TimeSpan(0, 0, (int)cumulativeTime);

      // A total of 24 hours or more always ends the click after the error box. From 10 minutes up
      // to just under 24 hours the user may confirm or cancel, and shorter totals skip both
      // prompts.
      if (ts.CompareTo(new TimeSpan(24, 0, 0)) >= 0)
      {
        if (MessageBox.Show(Resources.ERROR_VIDEOTIMEOVER, "エラー") == DialogResult.OK)
        {
          return;
        }
      }
      else
      {
        if (ts.CompareTo(new TimeSpan(0, 10, 0)) >= 0)
        {
          if (MessageBox.Show(Resources.CONFIRM_VIDEOTIMEOVER, "再生時間超過", MessageBoxButtons.OKCancel) ==
              DialogResult.Cancel)
          {
            return;
          }
        }
      }

      // Same caption rule as the other save handlers: only choosing Cancel stops here.
      if (activeWindow.Caption.Length > 100)
      {
        if (MessageBox.Show(Resources.CONFIRM_FILENAMEOVER, "文字数超過", MessageBoxButtons.OKCancel) ==
            DialogResult.Cancel)
        {
          return;
        }
      }

      saveVideoProgressForm = new ProgressForm(ProgressForm.SAVEVIDEO);
      saveVideoProgressForm.Show();
    }

    //設定値を読み込む
    private void readCurrentSettingData()
    {
      // Reads the whole JSON file and replaces currentSettingData with the deserialized
      // saveSettingData.
      using (StreamReader sr = new StreamReader(settingFilePath))
      {
        // ファイルの中身を全て読み込む
        String settingDataText = sr.ReadToEnd();

        currentSettingData = JsonConvert.DeserializeObject<saveSettingData>(settingDataText);
      }
    }

    /// <summary>
    /// Returns true only when the settings file exists and its refreshToken is not null, empty or
    /// whitespace; every save handler calls it first and stops on false.
    /// </summary>
    private bool isLogin()
    {
      // The buttons are re-enabled on every call and disabled again only after a failed check. A
      // settings file created after load therefore unlocks them at the next click of an
      // always-enabled save button.
      bool result = true;

      //ログイン済みで、操作可能なボタン名称変更で好ましくない挙動しているので、とりあえずコードにて明示的に可能にしておく。
      saveImageSplitButton.Enabled = true;
      saveVideoButton.Enabled = true;

      //設定ファイルの有無確認
      if (!File.Exists(settingFilePath))
      {
        result = false;
        // The buttons are disabled only when the message box returns OK.
        if (MessageBox.Show(Resources.ERROR_NOSETTINGFILE) == DialogResult.OK)
        {
          saveImageSplitButton.Enabled = false;
          saveVideoButton.Enabled = false;
        }
      }
      else
      {
        //設定ファイルの中のrefreshToken有無確認
        readCurrentSettingData();
        if (string.IsNullOrWhiteSpace(currentSettingData.refreshToken))
        {
          result = false;
          if (MessageBox.Show(Resources.ERROR_REFRESHTOKENINVALID) == DialogResult.OK)
          {
            saveImageSplitButton.Enabled = false;
            saveVideoButton.Enabled = false;
          }
        }
      }
      return result;
    }

  }

}
