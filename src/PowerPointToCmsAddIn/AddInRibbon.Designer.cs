namespace PowerPointToCmsAddIn
{
  partial class AddInRibbon : Microsoft.Office.Tools.Ribbon.RibbonBase
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public AddInRibbon()
            : base(Globals.Factory.GetRibbonFactory())
    {
      InitializeComponent();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.tab1 = this.Factory.CreateRibbonTab();
      this.groupSave = this.Factory.CreateRibbonGroup();
      this.saveAllSlidesButton = this.Factory.CreateRibbonButton();
      this.saveSelectedSlidesButton = this.Factory.CreateRibbonButton();
      this.saveImageSplitButton = this.Factory.CreateRibbonSplitButton();
      this.saveVideoButton = this.Factory.CreateRibbonButton();
      this.groupJump = this.Factory.CreateRibbonGroup();
      this.jumpCmsButton = this.Factory.CreateRibbonButton();
      this.jumpHelpButton = this.Factory.CreateRibbonButton();
      this.settingButton = this.Factory.CreateRibbonButton();
      this.tab1.SuspendLayout();
      this.groupSave.SuspendLayout();
      this.groupJump.SuspendLayout();
      this.SuspendLayout();
      // 
      // tab1
      // 
      this.tab1.Groups.Add(this.groupSave);
      this.tab1.Groups.Add(this.groupJump);
      this.tab1.Label = "CMS連携";
      this.tab1.Name = "tab1";
      // 
      // groupSave
      // 
      this.groupSave.Items.Add(this.saveAllSlidesButton);
      this.groupSave.Items.Add(this.saveSelectedSlidesButton);
      this.groupSave.Items.Add(this.saveImageSplitButton);
      this.groupSave.Items.Add(this.saveVideoButton);
      this.groupSave.Label = "保存";
      this.groupSave.Name = "groupSave";
      // 
      // saveAllSlidesButton
      // 
      this.saveAllSlidesButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeRegular;
      this.saveAllSlidesButton.Label = "全てのスライドを保存";
      this.saveAllSlidesButton.Name = "saveAllSlidesButton";
      this.saveAllSlidesButton.ShowImage = true;
      this.saveAllSlidesButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.saveAllSlidesButton_Click);
      // 
      // saveSelectedSlidesButton
      // 
      this.saveSelectedSlidesButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeRegular;
      this.saveSelectedSlidesButton.Label = "選択したスライドを保存";
      this.saveSelectedSlidesButton.Name = "saveSelectedSlidesButton";
      this.saveSelectedSlidesButton.ShowImage = true;
      this.saveSelectedSlidesButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.saveSelectedSlidesButton_Click);
      // 
      // saveImageSplitButton
      // 
      this.saveImageSplitButton.ButtonType = Microsoft.Office.Tools.Ribbon.RibbonButtonType.ToggleButton;
      this.saveImageSplitButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeRegular;
      this.saveImageSplitButton.ItemSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeRegular;
      this.saveImageSplitButton.Label = "画像データとして保存";
      this.saveImageSplitButton.Name = "saveImageSplitButton";
      this.saveImageSplitButton.OfficeImageId = "DiagramRadialInsertClassic";
      // 
      // saveVideoButton
      // 
      this.saveVideoButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeRegular;
      this.saveVideoButton.Label = "動画出力";
      this.saveVideoButton.Name = "saveVideoButton";
      this.saveVideoButton.ShowImage = true;
      this.saveVideoButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.saveVideoButton_Click);
      // 
      // groupJump
      // 
      this.groupJump.Items.Add(this.jumpCmsButton);
      this.groupJump.Items.Add(this.jumpHelpButton);
      this.groupJump.Items.Add(this.settingButton);
      this.groupJump.Label = "その他";
      this.groupJump.Name = "groupJump";
      // 
      // jumpCmsButton
      // 
      this.jumpCmsButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeRegular;
      this.jumpCmsButton.Label = "ZaldaTecCMSを開く";
      this.jumpCmsButton.Name = "jumpCmsButton";
      this.jumpCmsButton.ShowImage = true;
      this.jumpCmsButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.jumpCmsButton_Click);
      // 
      // jumpHelpButton
      // 
      this.jumpHelpButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeRegular;
      this.jumpHelpButton.Label = "ヘルプ";
      this.jumpHelpButton.Name = "jumpHelpButton";
      this.jumpHelpButton.OfficeImageId = "SmartArtHelp";
      this.jumpHelpButton.ShowImage = true;
      this.jumpHelpButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.jumpHelpButton_Click);
      // 
      // settingButton
      // 
      this.settingButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeRegular;
      this.settingButton.Label = "設定";
      this.settingButton.Name = "settingButton";
      this.settingButton.ShowImage = true;
      this.settingButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.settingButton_Click);
      // 
      // PowerPointRibbon
      // 
      this.Name = "PowerPointRibbon";
      this.RibbonType = "Microsoft.PowerPoint.Presentation";
      this.Tabs.Add(this.tab1);
      this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.AddInRibbon_Load);
      this.tab1.ResumeLayout(false);
      this.tab1.PerformLayout();
      this.groupSave.ResumeLayout(false);
      this.groupSave.PerformLayout();
      this.groupJump.ResumeLayout(false);
      this.groupJump.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
    internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupSave;
    internal Microsoft.Office.Tools.Ribbon.RibbonButton saveAllSlidesButton;
    internal Microsoft.Office.Tools.Ribbon.RibbonButton saveSelectedSlidesButton;
    internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupJump;
    internal Microsoft.Office.Tools.Ribbon.RibbonButton jumpCmsButton;
    internal Microsoft.Office.Tools.Ribbon.RibbonButton jumpHelpButton;
    internal Microsoft.Office.Tools.Ribbon.RibbonButton settingButton;
    internal Microsoft.Office.Tools.Ribbon.RibbonSplitButton saveImageSplitButton;
    internal Microsoft.Office.Tools.Ribbon.RibbonButton saveVideoButton;
  }

  partial class ThisRibbonCollection
  {
    internal AddInRibbon AddInRibbon
    {
      get { return this.GetRibbon<AddInRibbon>(); }
    }
  }
}
