namespace PowerPointToCmsAddIn
{
    partial class ProgressForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label StepNameLabel;
        private System.ComponentModel.BackgroundWorker backgroundWorker_saveVideo;
        private System.Windows.Forms.PictureBox loadingPictureBox;
        private System.ComponentModel.BackgroundWorker backgroundWorker_saveAllSlides;
        private System.ComponentModel.BackgroundWorker backgroundWorker_saveSelectedSlides;
        private System.Windows.Forms.Label slideProgressLabel;
        private System.Windows.Forms.PictureBox warningPictureBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
            this.cancelButton = new System.Windows.Forms.Button();
            this.StepNameLabel = new System.Windows.Forms.Label();
            this.backgroundWorker_saveVideo = new System.ComponentModel.BackgroundWorker();
            this.loadingPictureBox = new System.Windows.Forms.PictureBox();
            this.backgroundWorker_saveAllSlides = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker_saveSelectedSlides = new System.ComponentModel.BackgroundWorker();
            this.slideProgressLabel = new System.Windows.Forms.Label();
            this.warningPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.loadingPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(194, 116);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "中断";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // StepNameLabel
            // 
            this.StepNameLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.StepNameLabel.Location = new System.Drawing.Point(12, 60);
            this.StepNameLabel.Name = "StepNameLabel";
            this.StepNameLabel.Size = new System.Drawing.Size(257, 19);
            this.StepNameLabel.TabIndex = 3;
            this.StepNameLabel.Text = "処理中です...";
            this.StepNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // backgroundWorker_saveVideo
            // 
            this.backgroundWorker_saveVideo.WorkerReportsProgress = true;
            this.backgroundWorker_saveVideo.WorkerSupportsCancellation = true;
            this.backgroundWorker_saveVideo.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_saveVideo_DoWork);
            this.backgroundWorker_saveVideo.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_saveVideo_ProgressChanged);
            this.backgroundWorker_saveVideo.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_saveVideo_RunWorkerCompleted);
            // 
            // loadingPictureBox
            // 
            this.loadingPictureBox.Image = global::PowerPointToCmsAddIn.Properties.Resources.LoadingIcon;
            this.loadingPictureBox.Location = new System.Drawing.Point(120, 24);
            this.loadingPictureBox.Name = "loadingPictureBox";
            this.loadingPictureBox.Size = new System.Drawing.Size(32, 33);
            this.loadingPictureBox.TabIndex = 5;
            this.loadingPictureBox.TabStop = false;
            // 
            // backgroundWorker_saveAllSlides
            // 
            this.backgroundWorker_saveAllSlides.WorkerReportsProgress = true;
            this.backgroundWorker_saveAllSlides.WorkerSupportsCancellation = true;
            this.backgroundWorker_saveAllSlides.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_saveAllSlides_DoWork);
            this.backgroundWorker_saveAllSlides.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_saveAllSlides_ProgressChanged);
            this.backgroundWorker_saveAllSlides.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_saveAllSlides_RunWorkerCompleted);
            // 
            // backgroundWorker_saveSelectedSlides
            // 
            this.backgroundWorker_saveSelectedSlides.WorkerReportsProgress = true;
            this.backgroundWorker_saveSelectedSlides.WorkerSupportsCancellation = true;
            this.backgroundWorker_saveSelectedSlides.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_saveSelectedSlides_DoWork);
            this.backgroundWorker_saveSelectedSlides.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_saveSelectedSlides_ProgressChanged);
            this.backgroundWorker_saveSelectedSlides.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_saveSelectedSlides_RunWorkerCompleted);
            // 
            // slideProgressLabel
            // 
            this.slideProgressLabel.Location = new System.Drawing.Point(14, 79);
            this.slideProgressLabel.Name = "slideProgressLabel";
            this.slideProgressLabel.Size = new System.Drawing.Size(255, 34);
            this.slideProgressLabel.TabIndex = 6;
            this.slideProgressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // warningPictureBox
            // 
            this.warningPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("warningPictureBox.Image")));
            this.warningPictureBox.Location = new System.Drawing.Point(168, 116);
            this.warningPictureBox.Name = "warningPictureBox";
            this.warningPictureBox.Size = new System.Drawing.Size(20, 24);
            this.warningPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.warningPictureBox.TabIndex = 7;
            this.warningPictureBox.TabStop = false;
            this.warningPictureBox.MouseEnter += new System.EventHandler(this.warningPictureBox_MouseEnter);
            // 
            // ProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(281, 151);
            this.Controls.Add(this.warningPictureBox);
            this.Controls.Add(this.slideProgressLabel);
            this.Controls.Add(this.loadingPictureBox);
            this.Controls.Add(this.StepNameLabel);
            this.Controls.Add(this.cancelButton);
            this.Name = "ProgressForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "進行状況";
            this.Load += new System.EventHandler(this.ProgressForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.loadingPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
