/*
 * Downloads the file at the given address into the program's own folder, shows the percentage on
 * the bar and label, then starts that file and closes. The download begins in OnLoad once both
 * handlers are attached. A failure leaves the window open with the error text, and Cancel stops
 * the transfer and closes the window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace IELTS.Update
{
    /// <summary>
    /// 下载新版本到程序目录，完成后启动它并退出
    /// </summary>
    public class frmUpgrade : Form
    {
        private string url;
        private string fileName;
        private WebClient client = new WebClient();

        public frmUpgrade(string url)
        {
            InitializeComponent();
            this.url = url;
            // Only the last segment of the URL path names the local file, so a query string is
            // dropped: a URL ending in /download/IELTSSetup.exe saves to
            // StartupPath\IELTSSetup.exe.
            this.fileName = Path.Combine(Application.StartupPath, Path.GetFileName(new Uri(url).LocalPath));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.client.DownloadProgressChanged += (s, ev) =>
            {
                // WebClient raises its events on the UI thread when the download is started from
                // that thread, so the controls can be set here directly.
                this.pbDownload.Value = ev.ProgressPercentage;
                this.lbInfo.Text = string.Format("正在下载新版本 {0}%", ev.ProgressPercentage);
            };
            this.client.DownloadFileCompleted += (s, ev) =>
            {
                if (ev.Cancelled)
                {
                    // After Cancel the window is already closing, so nothing is shown or started.
                    return;
                }
                if (ev.Error != null)
                {
                    this.lbInfo.Text = "下载失败：" + ev.Error.Message;
                    return;
                }
                Process.Start(this.fileName);
                this.Close();
            };
            this.client.DownloadFileAsync(new Uri(this.url), this.fileName);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.client.CancelAsync();
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            this.client.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbInfo = new System.Windows.Forms.Label();
            this.pbDownload = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new IELTS.SkinControl.SkinButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // lbInfo
            // 
            this.lbInfo.Location = new System.Drawing.Point(20, 20);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(360, 20);
            this.lbInfo.Text = "正在下载新版本";
            // 
            // pbDownload
            // 
            this.pbDownload.Location = new System.Drawing.Point(20, 50);
            this.pbDownload.Name = "pbDownload";
            this.pbDownload.Size = new System.Drawing.Size(360, 20);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(150, 85);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 36);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmUpgrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 135);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.pbDownload);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmUpgrade";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IELTS模考软件升级";
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.ProgressBar pbDownload;
        private IELTS.SkinControl.SkinButton btnCancel;
    }
}
