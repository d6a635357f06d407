/*
 * Hosts the main skinned window: InitializeComponent builds the window frame, OnCreateControl
 * opens the home screen, and GetBitmap serves bitmaps by name from the embedded resources. At
 * load, an upgrade check runs on a BackgroundWorker. A thread-pool work item makes sure Exam.db
 * exists in the startup folder before its two Sys calls run. Closing asks for confirmation, then
 * records the exit with Sys.OperationRecord(false) and kills any running upgrade process.
 * UnEventMethod unhooks the ZPlay callback.
 */
using IELTS.DataAccess.Domain;
using IELTS.UI.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using IELTS.Audio;

namespace IELTS.UI
{
    //主界面(填充主界面的Panel)
    public class frmMain : IELTS.SkinControl.SkinForm
    {
        private System.Resources.ResourceManager ResourceManager;
        private System.ComponentModel.IContainer components;

        public frmMain()
        {
            // Double buffering is turned on before the designer code runs.
            this.DoubleBuffered = true;
            InitializeComponent();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Any exception from unhooking the player is discarded, and the delegate always
            // returns true.
            UnEventMethod = () =>
            {
                try
                {
                    ZPlay.Instance.UnCallBackEvent();
                }
                catch
                {
                }
                return true;
            };
            Home.ucHome home = new Home.ucHome();
            this.GoTo(home);
        }

        public override Bitmap GetBitmap(string key)
        {
            // The resource manager is created on the first request and reused. A missing key makes
            // GetObject return null, which the cast passes through.
            if (ResourceManager == null)
            {
                ResourceManager = new System.Resources.ResourceManager("IELTS.UI.Resource", typeof(Resource).Assembly);
            }
            return (Bitmap)ResourceManager.GetObject(key);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            BackgroundWorker worker = new BackgroundWorker();
            // Sys.Upgrade runs off the UI thread. RunWorkerCompleted is raised on the thread that
            // started the worker, here the UI thread, so the dialog can be shown from that
            // handler.
            worker.DoWork += (s, ev) =>
            {
                ev.Result = Sys.Upgrade();
            };
            worker.RunWorkerCompleted += (obj, complete) =>
            {
                string url = complete.Result.ToString();
                // An empty result means no update. Otherwise the result is passed to the upgrade
                // program as the argument after "1  ".
                if (!String.IsNullOrEmpty(url))
                {
                    FormDialog dlg = new FormDialog("有新的版本可供更新，是否立即下载？", "是", "否");
                    System.Windows.Forms.DialogResult result = dlg.ShowDialog();
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        Process.Start(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "NorsatorUpgrade.exe"), "1  " + url);
                    }
                }
            }; worker.RunWorkerAsync();

            StartReady();
        }

        //启动前准备  （Exam.db）文件
        private void StartReady()
        {
            // File preparation and the Sys calls run on a pool thread so loading does not wait for
            // them. The database file is written from the embedded resource only when it is
            // missing, so an existing file is never overwritten.
            System.Threading.ThreadPool.QueueUserWorkItem((obj) =>
            {
                string strPath = Application.StartupPath + "\\Exam.db";
                if (!System.IO.File.Exists(strPath))
                {
                    using (var fs = System.IO.File.Create(strPath))
                    {
                        var examByte = Resource.Exam;
                        fs.Write(examByte, 0, examByte.Length);
                        fs.Flush();
                    }
                }
                Sys.OperationRecord(true);
                Sys.UpTranscripts(); //更新考试历史记录
            }, null);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            FormDialog dlg = new FormDialog("你确定要关闭IELTS模考软件吗？", "确定", "取消");
            System.Windows.Forms.DialogResult result = dlg.ShowDialog();
            // Any result other than OK cancels the close.
            e.Cancel = result != System.Windows.Forms.DialogResult.OK;
            if (!e.Cancel)
            {
                Sys.OperationRecord(false);
                //kill 掉升级进程
                Process[] process = Process.GetProcessesByName("NorsatorUpgrade");
                try
                {
                    foreach (var item in process)
                    {
                        item.Kill();
                        item.Close();
                    }
                }
                catch
                {
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The client size and minimum size are both fixed at 1280x800. SetChildIndex(btnGoBack, 0)
        /// puts the go-back button in front of the other controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            ((System.ComponentModel.ISupportInitialize)(this.btnGoBack)).BeginInit();
            this.SuspendLayout();
            // 
            // frmMain
            // 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = Resource.Title;
            this.CanResize = true;
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.CloceDown = Resource.btn_close_highlight;
            this.CloceHighlight = Resource.btn_close_highlight;
            this.CloceNormal = Resource.btn_close_normal;
            this.Font = new System.Drawing.Font("黑体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaxDown = Resource.btn_max_highlight;
            this.MaxHighlight = Resource.btn_max_highlight;
            this.MaxNormal = Resource.btn_max_normal;
            this.MinDown = Resource.btn_mini_highlight;
            this.MinHighlight = Resource.btn_mini_highlight;
            this.MinimumSize = new Size(1280, 800);
            this.MinNormal = Resource.btn_mini_normal;
            this.Name = "frmMain";
            this.Radius = 5;
            this.RestoreDown = Resource.btn_restore_highlight;
            this.RestoreHighlight = Resource.btn_restore_highlight;
            this.RestoreNormal = Resource.btn_restore_normal;
            this.Text = "IELTS模考";
            this.Controls.SetChildIndex(this.btnGoBack, 0);
            ((System.ComponentModel.ISupportInitialize)(this.btnGoBack)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
