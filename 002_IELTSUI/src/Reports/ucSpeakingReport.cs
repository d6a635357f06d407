/*
 * Shows a review page for one speaking question: the question image scaled to the control's width,
 * a small player for the recorded answer, and the wrapped answer key text beneath it. CreateBack
 * paints the fixed parts into a bitmap that becomes the background, sets the control's height to
 * fit, and creates or repositions the child play bar, time label and play button, which every
 * method looks up by name through FindControl. Init opens the recording in the shared ZPlay
 * player, fills the time label and the bar range from its length, and subscribes to the player's
 * time and status events. Those events then drive the countdown label and progress bar, and
 * Dispose detaches them from the shared player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using IELTS.DataAccess.Domain;
using IELTS.Audio;
using IELTS.SkinControl;
using System.Drawing.Drawing2D;

namespace IELTS.UI.Reports
{
    public class ucSpeakingReport : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private Image QuestionImg
        {
            get;
            set;
        }

        private string RecordPath
        {
            get;
            set;
        }
        /// <summary>
        /// Length of the recording in milliseconds, read from the stream in Init. Zero means it has
        /// not been read yet; later Init calls keep the first value.
        /// </summary>
        private uint PlayTime = 0;
        private string AnswerKeys
        {
            get;
            set;
        }

        /// <summary>
        /// The three values are stored before InitializeComponent because its Size assignment
        /// raises OnSizeChanged, which calls CreateBack and reads QuestionImg and AnswerKeys.
        /// </summary>
        public ucSpeakingReport(Image questionImg, string recordPath, string answerKeys)
        {
            this.QuestionImg = questionImg;
            this.RecordPath = recordPath;
            this.AnswerKeys = answerKeys;
            this.DoubleBuffered = true;
            InitializeComponent();
        }


        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (this.Width > 0 && this.Height > 0)
            {
                // CreateBack sets Height itself, which raises SizeChanged again when the height
                // differs. The second pass computes the same height, so the repeat stops there.
                // The image it replaces, from either pass, is disposed.
                Image back = CreateBack();
                if (this.BackgroundImage != null) this.BackgroundImage.Dispose();
                this.BackgroundImage = back;
            }
        }

        /// <summary>
        /// Paints the background before calling Init, so the play bar, label and button that
        /// CreateBack adds already exist when Init looks them up by name.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            this.BackgroundImage = CreateBack();
            Init();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);          
        }
        public void Init()
        {
            ZPlay.Instance.UnCallBackEvent();
            // The player's current stream is closed before this recording is opened, except when
            // the player reports the Lock status.
            if (ZPlay.Instance.Status != PalyStatus.Lock)
            {
                ZPlay.Instance.Close();
            }
            TStreamInfo streamInfo = new TStreamInfo();
            ZPlay.Instance.OpenFile(this.RecordPath, TStreamFormat.WAVE_PCM, null);
            // Stream info is read right after OpenFile, so its Length refers to this recording.
            ZPlay.Instance.GetStreamInfo(ref streamInfo);
            if (PlayTime == 0) PlayTime = streamInfo.Length.ms;
            Label lbTimes = this.FindControl<Label>("lbTimes");
            if (lbTimes != null)
            {
                // The length is rounded to whole seconds before it is split, so 59.5 s carries
                // into the minute. Worked example: 95500 ms gives 95.5 s, which rounds to even,
                // giving 96 s, so minutes is 1 and the label shows "01:36".
                double result = Math.Round((double)PlayTime / 1000);
                int minutes = (int)Math.Floor(result / 60);
                lbTimes.Text = minutes.ToString().PadLeft(2, '0') + ":" + (Convert.ToInt32(result - 60 * minutes)).ToString().PadLeft(2, '0');
                lbTimes.Refresh();
            }
            SkinBar bar = this.FindControl<SkinBar>("PlayBar");
            if (bar != null)
            {
                // The bar runs in milliseconds from 0 to the stream length, the same unit as the
                // PlayTimes value that Instance_TimesChanged passes to SetValue.
                bar.MaxValue = (int)streamInfo.Length.ms;
                bar.MinValue = 0;
                bar.SetValue(0);
            }
            PictureBox playbtn = this.FindControl<PictureBox>("btnPlay");
            if (playbtn != null)
            {
                playbtn.Image = Resource.PlayButton;
            }
            // These handlers are the same methods that Dispose removes, so the shared player stops
            // calling into this control once it is disposed.
            ZPlay.Instance.TimesChanged += new EventHandler<TimeEventArgs>(Instance_TimesChanged);
            ZPlay.Instance.StatusChanged += new EventHandler<PlayEventArgs>(Instance_StatusChanged);
        }

        /// <summary>
        /// 创建回顾界面内容
        /// </summary>
        public Image CreateBack()
        {
            // The answer key is wrapped to the width of the question image (Width - 200), passing
            // space, comma, question mark and full stop as break characters. Each resulting line
            // adds 30 px to the height below.
            List<string> outList = Helper.StringToLines(this.AnswerKeys, this.Font, new List<char> { ' ', ',', '?', '.' }, this.Width - 200);

            int imgWidth = this.Width;
            // Height is the scaled image height plus 800 px of fixed sections plus 30 px per
            // answer line. For example, Width 475 and a 550x200 question image give 275*200/550 =
            // 100, and three lines give 100 + 800 + 90 = 990. The multiplication runs before the
            // integer division, so little precision is lost.
            int imgHeight = (this.Width - 200) * this.QuestionImg.Height / this.QuestionImg.Width + 800 + outList.Count() * 30;

            this.Height = imgHeight;
            Bitmap bmpCanvas = new Bitmap(this.Width, this.Height);
            using (Graphics g = Graphics.FromImage(bmpCanvas))
            {
                g.Clear(Color.White);
                int x =0,y =100;
                // imgh is the same scaled height used above. Every later vertical position is
                // offset from it: the image spans 100 to imgh+100, the player border starts at
                // imgh+300, the bar at imgh+350 and the key text at imgh+700.
                int imgh = (this.Width - 200) * this.QuestionImg.Height / this.QuestionImg.Width;
                g.DrawImage(this.QuestionImg, new Rectangle(100, 100, imgWidth - 200, imgh), new Rectangle(0, 0, this.QuestionImg.Width, this.QuestionImg.Height), GraphicsUnit.Pixel);
                y = y + imgh + 200;
                // x centres the player border horizontally. The bar and time label are then placed
                // relative to x.
                x = (imgWidth - Resource.PlayerBorder.Width ) / 2;
                g.DrawImage(Resource.PlayerBorder, new Rectangle(x, imgh + 300, 430, 150), new Rectangle(0, 0, Resource.PlayerBorder.Width, Resource.PlayerBorder.Height), GraphicsUnit.Pixel);
                //自定义播放条
                SkinBar bar = this.FindControl<SkinBar>("PlayBar");
                // Child controls are created only on the first call and found by name afterwards;
                // later calls only reset their size and location, so repeated resizing does not
                // add duplicates.
                if (bar == null)
                {
                    bar = new SkinBar();
                    bar.Name = "PlayBar";
                    bar.BackImage = Resource.SoundBack;
                    bar.BeforImage = Resource.SoundBefor;
                    bar.ButtonImage = Resource.SoundButton;
                    this.Controls.Add(bar);
                }
                bar.Size = new Size(300, 20);
                bar.Location = new Point(x + 30, imgh + 350);

                //文本时间
                Label lbTime = this.FindControl<Label>("lbTimes");
                if (lbTime == null)
                {
                    lbTime = new Label();
                    lbTime.BackColor = Color.Transparent;
                    lbTime.AutoSize=true;
                    lbTime.Font = new Font("微软雅黑", 22F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
                    lbTime.ForeColor = Color.FromArgb(53, 50, 44);
                    lbTime.Name = "lbTimes";
                    this.Controls.Add(lbTime);            
                }
                lbTime.Size = new Size(70, 30);
                lbTime.Location = new Point(x + bar.Width +40, imgh +345);

                //播放按钮
                PictureBox btnPlay = this.FindControl<PictureBox>("btnPlay");
                if (btnPlay == null)
                {
                    btnPlay = new PictureBox();
                    btnPlay.Image = Resource.PlayButton;
                    btnPlay.BackColor = Color.Transparent;
                    btnPlay.Location = new Point(155, 82);
                    btnPlay.Name = "btnPlay";
                    btnPlay.Size = new System.Drawing.Size(44, 41);
                    btnPlay.SizeMode = PictureBoxSizeMode.AutoSize;
                    // The click toggles playback by player status: Play pauses it, Stop starts
                    // from the beginning, and any other status resumes. The image shows the action
                    // that the next click will take.
                    btnPlay.Click += (sender, e) =>
                    {
                        if (ZPlay.Instance.Status == PalyStatus.Play)
                        {
                            ZPlay.Instance.PausePlayback();
                            btnPlay.Image = Resource.PlayButton;
                        }
                        else if (ZPlay.Instance.Status == PalyStatus.Stop)
                        {
                            btnPlay.Image = Resource.PauseButton;
                            ZPlay.Instance.StartPlayback();
                        }
                        else
                        {
                            btnPlay.Image = Resource.PauseButton;
                            ZPlay.Instance.ResumePlayback();
                        }
                    };
                    this.Controls.Add(btnPlay);
                }
                // Replaces the starting location set at creation, putting the button's left edge
                // at the horizontal centre under the bar.
                btnPlay.Location = new Point(this.Width/2, imgh +390);
                // The answer text starts at y + 400, which is imgh + 700, below the lower divider
                // line.
                int offy = y + 400;
                //绘制答案
                using (Brush keyWordBrush = new SolidBrush(this.ForeColor))
                {
                    foreach (string line in outList)
                    {
                        g.DrawString(line, this.Font, keyWordBrush, new PointF(100, offy));
                        offy = offy + 30;
                    }
                }
                // offy is reused for the two divider lines at imgh+200 and imgh+600. These
                // separate the question, the recorded answer and the answer key, and each
                // section's heading image is drawn just below its line.
                offy = imgh + 100;
                using (Pen pen = new Pen(Color.FromArgb(204, 196, 175), 5))
                {
                    g.DrawLine(pen, new Point(0, offy+100), new Point(this.Width, offy+100));
                    g.DrawLine(pen, new Point(0, offy +500), new Point(this.Width, offy +500));
                }
                g.DrawImage(Resource.Question, 10, 10, 141, 46);
                g.DrawImage(Resource.YouAnswer, 10, imgh + 220, 141, 46);
                g.DrawImage(Resource.AnswerKeys, 10, imgh + 620, 141, 46);

            }

            return bmpCanvas;        
        }

        /// <summary>
        /// When playback stops, the button goes back to the play image, the label shows the full
        /// length again and the bar returns to zero. Invoke runs the control updates on the thread
        /// that owns the controls.
        /// </summary>
        private void Instance_StatusChanged(object sender, PlayEventArgs e)
        {
            if (e.Status == PalyStatus.Stop)//停止
            {
                Control[] controls = this.Controls.Find("btnPlay", false);
                if (controls != null && controls.Length > 0 && controls[0] is PictureBox)
                {
                    PictureBox playbtn = controls[0] as PictureBox;
                    this.Invoke(new Action<PictureBox>((PictureBox pic) =>
                    {
                        pic.Image = Resource.PlayButton;
                        pic.Enabled = true;
                    }), playbtn);
                }
                Label lbTime = this.FindControl<Label>("lbTimes");
                if (lbTime != null)
                {
                    // Uses the same rounding as Init, so the label after a stop matches the label
                    // shown before playback.
                    double result = Math.Round((double)PlayTime / 1000);
                    int minutes = (int)Math.Floor(result / 60);
                    this.Invoke(new Action<Label>((Label lb) =>
                    {
                        lb.Text = minutes.ToString().PadLeft(2, '0') + ":" + (Convert.ToInt32(result - 60 * minutes)).ToString().PadLeft(2, '0');
                        lb.Refresh();
                    }), lbTime);
                }
                SkinBar bar = this.FindControl<SkinBar>("PlayBar");
                if (bar != null)
                {
                    bar.SetValue(0);
                }
            }
        }

        /// <summary>
        /// Only handles ticks while the player is playing. It shows the remaining time counting
        /// down and moves the bar to the elapsed position.
        /// </summary>
        private void Instance_TimesChanged(object sender, TimeEventArgs e)
        {
            //播放中
            if (ZPlay.Instance.Status == PalyStatus.Play)
            {
                //时间
                Label lbTime = this.FindControl<Label>("lbTimes");
                if (lbTime != null)
                {
                    Action<Label> action = (Label lb) =>
                    {
                        // Remaining milliseconds are divided by 1000 in integer arithmetic, so the
                        // value truncates. For example, Length 95500 and PlayTimes 30000 give
                        // 65500 / 1000 = 65 s, which shows as "01:05".
                        int seconds = (int)(e.Length - e.PlayTimes) / 1000;
                        int minutes = (int)Math.Floor((double)seconds / 60);
                        lb.Text = minutes.ToString().PadLeft(2,'0') + ":" + (seconds - 60 * minutes).ToString().PadLeft(2,'0');
                    };
                    this.Invoke(action, lbTime);
                }

                //进度条
                SkinBar bar = this.FindControl<SkinBar>("PlayBar");
                if (bar != null)
                {
                    bar.SetValue((int)e.PlayTimes);
                }
            }

        }

        /// <summary>
        /// Searches only direct children, not nested ones. It returns the first control with that
        /// name when it is of type T, and null when there is none or the type differs.
        /// </summary>
        private T FindControl<T>(string name) where T : Control
        {
            Control[] controls = this.Controls.Find(name, false);
            if (controls != null && controls.Length > 0 && controls[0] is T)
            {
                return controls[0] as T;
            }
            return default(T);
        }

        /// <summary>
        /// The handlers are removed from the shared ZPlay instance, which outlives this control;
        /// otherwise it would keep calling into a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ZPlay.Instance.TimesChanged -= new EventHandler<TimeEventArgs>(Instance_TimesChanged);
            ZPlay.Instance.StatusChanged -= new EventHandler<PlayEventArgs>(Instance_StatusChanged);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ucSpeakingReport";
            this.Size = new System.Drawing.Size(475, 652);
            this.ResumeLayout(false);
        }
    }
}
