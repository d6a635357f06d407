/*
 * Shows a side menu for one finished test's report and hands the matching report control to
 * whoever handles ItemClick. The menu has Listening and Reading rows and collapsible Writing and
 * Speaking groups. DataBind must run first: it stores the achievement, loads its answers through
 * TestBLL, writes the two score captions and then selects Listening. Each selection goes through
 * OnItemClick, which moves the focus mark, collapses the other groups and asks CreatDataControl
 * for a control. CreatDataControl stops any ZPlay audio, then builds the report for the chosen
 * item once and caches it in that item's Tag. Hovering a group header through OnItemEnter opens
 * that group to its full height.
 */
namespace IELTS.UI.Common
{
    using IELTS.Audio;
    using IELTS.DataAccess;
    using IELTS.DataAccess.BLL;
    using IELTS.DataAccess.Domain;
    using IELTS.UI.Reports;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Tag is used in two ways here: the menu's own Tag holds the item selected last, and each
    /// item's Tag holds that item's cached report control. OnItemClick and CreatDataControl both
    /// depend on these uses.
    /// </summary>
    public class ucMenu : UserControl
    {
        private IContainer components;
        private MenuItem btnListening;
        private MenuItem btnReading;
        private Panel MenuWriting;
        private MenuItem btnTask2;
        private MenuItem btnTask1;
        private MenuItem btnWriting;
        private Panel MenuSpeaking;
        private MenuItem btnPart2;
        private MenuItem btnPart1;
        private MenuItem btnSpeaking;
        private MenuItem btnPart3;
        /// <summary>
        /// Raised on a selection with the clicked item and the control from CreatDataControl. That
        /// control is null when no answers are loaded, the item has no report, or the section has
        /// no answer.
        /// </summary>
        public event EventHandler<MenuItemEventArgs> ItemClick;

        /// <summary>
        /// Set to the item clicked last in OnItemClick.
        /// </summary>
        private MenuItem MenuItem { get; set; }

        /// <summary>
        /// Null until DataBind runs; CreatDataControl returns null while it is null.
        /// </summary>
        private List<UserAnswer> UserAnswers { get; set; }

        /// <summary>
        /// Supplies the ID, Book and Test values from which CreatDataControl builds record and
        /// image paths.
        /// </summary>
        private AchievementInfo AchievementInfo { get; set; }

        public ucMenu()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs once the control is created. Every item gets this menu as ParentMenu, replacing the
        /// null that InitializeComponent sets. Both groups are sized fully open in the designer but
        /// start here collapsed to their 46-pixel header, with the header background cleared.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.btnListening.ParentMenu = this;
            this.btnReading.ParentMenu = this;
            this.btnWriting.ParentMenu = this;
            this.btnTask1.ParentMenu = this;
            this.btnTask2.ParentMenu = this;
            this.btnSpeaking.ParentMenu = this;
            this.btnPart1.ParentMenu = this;
            this.btnPart2.ParentMenu = this;
            this.btnPart3.ParentMenu = this;
            this.MenuWriting.Height = 46;
            this.MenuSpeaking.Height = 46;
            this.btnWriting.NormalImage = null;
            this.btnSpeaking.NormalImage = null;
        }

        /// <summary>
        /// Loads the answers of the given achievement and writes the captions of the two scored
        /// rows. Each caption counts the answers whose Classify is "listening" or "reading". For
        /// example, 27 right out of 40 listening answers gives "Listening：", then the value of
        /// ComputeListenAndReadScore(27), then "(27/40)". Only the right count is passed to the
        /// score method.
        /// </summary>
        public void DataBind(AchievementInfo info)
        {
            this.AchievementInfo = info;
            this.UserAnswers = Singleton<TestBLL>.Instance.GetTestReport(info.ID, info.Book, info.Test);
            int rightListening = this.UserAnswers.FindAll(delegate (UserAnswer p)
            {
                return p.Right && (p.Classify == "listening");
            }).Count;
            int totalListening = this.UserAnswers.FindAll(delegate (UserAnswer p)
            {
                return p.Classify == "listening";
            }).Count;
            float listeningScore = Singleton<TestBLL>.Instance.ComputeListenAndReadScore(rightListening);
            this.btnListening.Text = string.Format("Listening：{0}({1}/{2})", listeningScore, rightListening, totalListening);
            int rightReading = this.UserAnswers.FindAll(delegate (UserAnswer p)
            {
                return p.Right && (p.Classify == "reading");
            }).Count;
            int totalReading = this.UserAnswers.FindAll(delegate (UserAnswer p)
            {
                return p.Classify == "reading";
            }).Count;
            float readingScore = Singleton<TestBLL>.Instance.ComputeListenAndReadScore(rightReading);
            this.btnReading.Text = string.Format("Reading：{0}({1}/{2})", readingScore, rightReading, totalReading);
            // Marks Listening as focused and selects it, so the ItemClick handler receives the
            // Listening report right after binding.
            this.btnListening.Focused = true;
            this.OnItemClick(this.btnListening);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Handles a selection. The previous item, kept in the menu's Tag, gets NoFocus before the
        /// new item takes its place. Choosing a Speaking part collapses Writing, choosing a Writing
        /// task collapses Speaking, and choosing Listening or Reading collapses both. The group of
        /// the chosen item keeps the height that hovering gave it.
        /// </summary>
        public void OnItemClick(MenuItem item)
        {
            // On the first selection Tag is null, so there is no previous item to unmark.
            if (base.Tag != null)
            {
                (base.Tag as MenuItem).NoFocus();
            }
            base.Tag = item;
            // Items are told apart only by Name, here and in the switch of CreatDataControl, so a
            // renamed designer control falls through both.
            if (((item.Name == "btnPart1") || (item.Name == "btnPart2")) || (item.Name == "btnPart3"))
            {
                this.btnWriting.ArrowNormal = Resource.Arrow;
                this.MenuWriting.Height = 46;
                this.btnWriting.NormalImage = null;
            }
            else if ((item.Name == "btnTask1") || (item.Name == "btnTask2"))
            {
                this.btnSpeaking.ArrowNormal = Resource.Arrow;
                this.MenuSpeaking.Height = 46;
                this.btnSpeaking.NormalImage = null;
            }
            else if ((item.Name == "btnListening") || (item.Name == "btnReading"))
            {
                this.btnSpeaking.ArrowNormal = Resource.Arrow;
                this.MenuSpeaking.Height = 46;
                this.btnSpeaking.NormalImage = null;
                this.btnWriting.ArrowNormal = Resource.Arrow;
                this.MenuWriting.Height = 46;
                this.btnWriting.NormalImage = null;
            }
            this.MenuItem = item;
            // CreatDataControl is called only inside this check, so without an ItemClick handler
            // no report is built and playback is not stopped.
            if (this.ItemClick != null)
            {
                this.ItemClick(this, new MenuItemEventArgs(item, this.CreatDataControl(item)));
            }
        }

        /// <summary>
        /// Opens a group when its header is hovered. It also closes the other group unless one of
        /// that group's children is focused, so a group that holds the current selection stays
        /// open. Hovering Listening or Reading closes each group under the same rule.
        /// </summary>
        public void OnItemEnter(MenuItem item)
        {
            if (item.Name == "btnWriting")
            {
                // 46 is the collapsed height that only shows the Writing header. The menu grows
                // to 125 only from that collapsed state, so a panel at any other height is left
                // as it is.
                if (this.MenuWriting.Height == 46)
                {
                    this.MenuWriting.Height = 125;
                }
                // Restores the header images that OnCreateControl and the collapse steps set to
                // null or to the plain arrow.
                this.btnWriting.NormalImage = Resource.TopItemNormal;
                this.btnWriting.HightImage = Resource.TopItemHighlight;
                this.btnWriting.ArrowNormal = Resource.ArrowNormal;
                this.btnWriting.ArrowHighlight = Resource.ArrowHighlight;
                // Speaking is closed only if none of its three parts is focused.
                if ((!this.btnPart1.Focused && !this.btnPart2.Focused) && !this.btnPart3.Focused)
                {
                    this.btnSpeaking.ArrowNormal = Resource.Arrow;
                    this.MenuSpeaking.Height = 46;
                    this.btnSpeaking.NormalImage = null;
                }
            }
            else if (item.Name == "btnSpeaking")
            {
                // 46 is the collapsed height. Speaking opens to 160 because it holds one more
                // child row than Writing: header 46 plus Part 1 at 37 and Parts 2 and 3 at 38 each
                // is 159.
                if (this.MenuSpeaking.Height == 46)
                {
                    this.MenuSpeaking.Height = 160;
                }
                this.btnSpeaking.NormalImage = Resource.TopItemNormal;
                this.btnSpeaking.ArrowNormal = Resource.ArrowNormal;
                this.btnSpeaking.HightImage = Resource.TopItemHighlight;
                this.btnSpeaking.ArrowHighlight = Resource.ArrowHighlight;
                // Writing is closed only if neither task is focused.
                if (!this.btnTask1.Focused && !this.btnTask2.Focused)
                {
                    this.btnWriting.ArrowNormal = Resource.Arrow;
                    this.MenuWriting.Height = 46;
                    this.btnWriting.NormalImage = null;
                }
            }
            else if ((item.Name == "btnListening") || (item.Name == "btnReading"))
            {
                if ((!this.btnPart1.Focused && !this.btnPart2.Focused) && !this.btnPart3.Focused)
                {
                    this.btnSpeaking.ArrowNormal = Resource.Arrow;
                    this.MenuSpeaking.Height = 46;
                    this.btnSpeaking.NormalImage = null;
                }
                if (!this.btnTask1.Focused && !this.btnTask2.Focused)
                {
                    this.btnWriting.ArrowNormal = Resource.Arrow;
                    this.MenuWriting.Height = 46;
                    this.btnWriting.NormalImage = null;
                }
            }
        }

        /// <summary>
        /// Leaving an item changes nothing, so an opened group stays open until another hover or
        /// click closes it.
        /// </summary>
        public void OnItemLeave(MenuItem item)
        {
        }

        /// <summary>
        /// Returns the report control for the given item. It returns null if DataBind has not run,
        /// if the item is not one of the seven report items, or if the section has no answer.
        /// Before choosing a control, it detaches the ZPlay callbacks and stops and closes any
        /// playback that is not stopped. This ends the audio of the previous view before the next
        /// one is shown.
        /// </summary>
        public UserControl CreatDataControl(MenuItem item)
        {
            if (this.UserAnswers == null)
            {
                return null;
            }
            // ZPlay is driven from the thread that owns this control; from another thread the same
            // steps run through Invoke.
            if (!this.InvokeRequired)
            {
                ZPlay.Instance.UnCallBackEvent();
                if (ZPlay.Instance.Status != PalyStatus.Stop)
                {
                    ZPlay.Instance.StopPlayback();
                    ZPlay.Instance.Close();
                }
            }
            else
            {
                // Invoke blocks until the UI thread has run the delegate, so playback is stopped
                // before the switch below builds or returns a control.
                base.Invoke(new Action<Control>(delegate (Control ctl)
                {
                    ZPlay.Instance.UnCallBackEvent();
                    if (ZPlay.Instance.Status != PalyStatus.Stop)
                    {
                        ZPlay.Instance.StopPlayback();
                        ZPlay.Instance.Close();
                    }
                }), new object[] { this });
            }
            // Each case builds its control only on the first request and stores it in item.Tag.
            // Later requests reuse it and only reset its position to the top left and its width to
            // the parent form width minus 410. For example, a form 1200 pixels wide gives a report
            // 790 wide, so a resized form gets a report that fits.
            switch (item.Name)
            {
                case "btnListening":
                {
                    // Listening and Reading always produce a report, even when the filtered list
                    // is empty.
                    if (item.Tag == null)
                    {
                        ucReport newReport = new ucReport
                        {
                            Name = "Listening"
                        };
                        newReport.BindData(this.UserAnswers.FindAll(delegate (UserAnswer p)
                        {
                            return p.Classify == "listening";
                        }));
                        newReport.Width = base.ParentForm.Width - 410;
                        item.Tag = newReport;
                    }
                    // The as cast relies on this item's Tag holding only the ucReport stored
                    // above.
                    ucReport report = item.Tag as ucReport;
                    report.Location = new Point(0, 0);
                    report.Width = base.ParentForm.Width - 410;
                    return report;
                }
                case "btnReading":
                {
                    if (item.Tag == null)
                    {
                        ucReport newReport = new ucReport
                        {
                            Name = "reading"
                        };
                        newReport.BindData(this.UserAnswers.FindAll(delegate (UserAnswer p)
                        {
                            return p.Classify == "reading";
                        }));
                        newReport.Width = base.ParentForm.Width - 410;
                        item.Tag = newReport;
                    }
                    ucReport report = item.Tag as ucReport;
                    report.Location = new Point(0, 0);
                    report.Width = base.ParentForm.Width - 410;
                    return report;
                }
                case "btnTask1":
                {
                    if (item.Tag == null)
                    {
                        // Only the first writing answer with Section "1" is shown. If there is
                        // none, nothing is cached, Tag stays null and no report is returned.
                        List<UserAnswer> list = this.UserAnswers.FindAll(delegate (UserAnswer p)
                        {
                            return (p.Section == "1") && (p.Classify == "writing");
                        });
                        if ((list != null) && (list.Count > 0))
                        {
                            UserAnswer answer = list[0];
                            string txtAnswer = answer.Answer;
                            string rightAnswer = answer.RightAnswer;
                            // The image path is built from book, test and section. For example,
                            // book 5, test 2, section 1 gives \Question\5\T2\Writing\5-T2-T1.jpg
                            // under the startup folder. Reading the image throws if that file is
                            // missing.
                            string imagePath = Application.StartupPath + string.Format(@"\Question\{0}\T{1}\Writing\{0}-T{1}-T{2}.jpg", this.AchievementInfo.Book, this.AchievementInfo.Test, answer.Section);
                            // Reading the file into a byte array first means the image is decoded
                            // from memory rather than from the open file.
                            WriteReportControl control = new WriteReportControl(Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(imagePath))), txtAnswer, rightAnswer)
                            {
                                Name = "Task1",
                                Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Point, 134),
                                ForeColor = Color.FromArgb(87, 76, 54),
                                Width = base.ParentForm.Width - 410
                            };
                            item.Tag = control;
                        }
                    }
                    // Null here means Task 1 has no writing answer. The caller receives null,
                    // nothing is cached, and the lookup runs again on the next click.
                    WriteReportControl writeReport = item.Tag as WriteReportControl;
                    if (writeReport == null)
                    {
                        return null;
                    }
                    writeReport.Location = new Point(0, 0);
                    writeReport.Width = base.ParentForm.Width - 410;
                    return writeReport;
                }
                case "btnTask2":
                {
                    if (item.Tag == null)
                    {
                        // Same steps as Task 1 for the first writing answer with Section "2". With
                        // book 5 and test 2 the image is \Question\5\T2\Writing\5-T2-T2.jpg.
                        List<UserAnswer> list = this.UserAnswers.FindAll(delegate (UserAnswer p)
                        {
                            return (p.Section == "2") && (p.Classify == "writing");
                        });
                        if ((list != null) && (list.Count > 0))
                        {
                            UserAnswer answer = list[0];
                            string txtAnswer = answer.Answer;
                            string rightAnswer = answer.RightAnswer;
                            string imagePath = Application.StartupPath + string.Format(@"\Question\{0}\T{1}\Writing\{0}-T{1}-T{2}.jpg", this.AchievementInfo.Book, this.AchievementInfo.Test, answer.Section);
                            WriteReportControl control = new WriteReportControl(Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(imagePath))), txtAnswer, rightAnswer)
                            {
                                Name = "Task2",
                                Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Point, 134),
                                ForeColor = Color.FromArgb(87, 76, 54),
                                Width = base.ParentForm.Width - 410
                            };
                            item.Tag = control;
                        }
                    }
                    WriteReportControl writeReport = item.Tag as WriteReportControl;
                    if (writeReport == null)
                    {
                        return null;
                    }
                    writeReport.Location = new Point(0, 0);
                    writeReport.Width = base.ParentForm.Width - 410;
                    return writeReport;
                }
                case "btnPart1":
                {
                    // Each speaking part pairs the first speaking answer of its section with the
                    // candidate's recording and a question image. For achievement 12 from book 5,
                    // test 2, Part 1 uses \Record\12-1.aac and \Question\5\T2\Speaking\5-T2-S1.jpg
                    // under the startup folder. The image must exist, or reading it throws.
                    if (item.Tag == null)
                    {
                        List<UserAnswer> list = this.UserAnswers.FindAll(delegate (UserAnswer p)
                        {
                            return (p.Section == "1") && (p.Classify == "speaking");
                        });
                        if ((list != null) && (list.Count > 0))
                        {
                            UserAnswer answer = list[0];
                            // The part number in the record name is fixed in each case, while the
                            // image name takes it from answer.Section. Both are 1 here because the
                            // filter keeps only Section "1".
                            string recordPath = Application.StartupPath + string.Format(@"\Record\{0}-{1}.aac", this.AchievementInfo.ID, "1");
                            string rightAnswer = answer.RightAnswer;
                            string imagePath = Application.StartupPath + string.Format(@"\Question\{0}\T{1}\Speaking\{0}-T{1}-S{2}.jpg", this.AchievementInfo.Book, this.AchievementInfo.Test, answer.Section);
                            ucSpeakingReport newReport = new ucSpeakingReport(Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(imagePath))), recordPath, rightAnswer)
                            {
                                Name = "Part1",
                                Width = base.ParentForm.Width - 410,
                                Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Point, 134),
                                ForeColor = Color.FromArgb(87, 76, 54)
                            };
                            item.Tag = newReport;
                        }
                    }
                    ucSpeakingReport speakingReport = item.Tag as ucSpeakingReport;
                    if (speakingReport == null)
                    {
                        return null;
                    }
                    speakingReport.Location = new Point(0, 0);
                    speakingReport.Width = base.ParentForm.Width - 410;
                    // Init runs each time the report is shown, not only when it is created, so a
                    // reused speaking report is set up again on every display.
                    speakingReport.Init();
                    return speakingReport;
                }
                // Mirrors Part 1 with Section "2" and a record name ending in -2.aac.
                case "btnPart2":
                {
                    if (item.Tag == null)
                    {
                        List<UserAnswer> list = this.UserAnswers.FindAll(delegate (UserAnswer p)
                        {
                            return (p.Section == "2") && (p.Classify == "speaking");
                        });
                        if ((list != null) && (list.Count > 0))
                        {
                            UserAnswer answer = list[0];
                            string recordPath = Application.StartupPath + string.Format(@"\Record\{0}-{1}.aac", this.AchievementInfo.ID, "2");
                            string rightAnswer = answer.RightAnswer;
                            string imagePath = Application.StartupPath + string.Format(@"\Question\{0}\T{1}\Speaking\{0}-T{1}-S{2}.jpg", this.AchievementInfo.Book, this.AchievementInfo.Test, answer.Section);
                            ucSpeakingReport newReport = new ucSpeakingReport(Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(imagePath))), recordPath, rightAnswer)
                            {
                                Name = "Part2",
                                Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Point, 134),
                                ForeColor = Color.FromArgb(87, 76, 54),
                                Width = base.ParentForm.Width - 410
                            };
                            item.Tag = newReport;
                        }
                    }
                    ucSpeakingReport speakingReport = item.Tag as ucSpeakingReport;
                    if (speakingReport == null)
                    {
                        return null;
                    }
                    speakingReport.Location = new Point(0, 0);
                    speakingReport.Width = base.ParentForm.Width - 410;
                    speakingReport.Init();
                    return speakingReport;
                }
                // Mirrors Part 1 with Section "3" and a record name ending in -3.aac.
                case "btnPart3":
                {
                    if (item.Tag == null)
                    {
                        List<UserAnswer> list = this.UserAnswers.FindAll(delegate (UserAnswer p)
                        {
                            return (p.Section == "3") && (p.Classify == "speaking");
                        });
                        if ((list != null) && (list.Count > 0))
                        {
                            UserAnswer answer = list[0];
                            string recordPath = Application.StartupPath + string.Format(@"\Record\{0}-{1}.aac", this.AchievementInfo.ID, "3");
                            string rightAnswer = answer.RightAnswer;
                            string imagePath = Application.StartupPath + string.Format(@"\Question\{0}\T{1}\Speaking\{0}-T{1}-S{2}.jpg", this.AchievementInfo.Book, this.AchievementInfo.Test, answer.Section);
                            ucSpeakingReport newReport = new ucSpeakingReport(Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(imagePath))), recordPath, rightAnswer)
                            {
                                Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Point, 134),
                                Name = "Part3",
                                ForeColor = Color.FromArgb(87, 76, 54),
                                Width = base.ParentForm.Width - 410
                            };
                            item.Tag = newReport;
                        }
                    }
                    ucSpeakingReport speakingReport = item.Tag as ucSpeakingReport;
                    if (speakingReport == null)
                    {
                        return null;
                    }
                    speakingReport.Location = new Point(0, 0);
                    speakingReport.Width = base.ParentForm.Width - 410;
                    speakingReport.Init();
                    return speakingReport;
                }
                // Any other item, including the Writing and Speaking headers, yields no control,
                // although playback has already been stopped above.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Releases the designer component container when there is one and disposing is true, then
        /// lets the base control dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. Every control docks to the top, and a control added to
        /// Controls later sits higher. So from top to bottom the order is Listening, Reading,
        /// Writing, Speaking, and inside each group the header comes first. The Writing rows add up
        /// to 46 + 37 + 38 = 121 inside its 125-pixel panel. These are the open sizes, which
        /// OnCreateControl collapses.
        /// </summary>
        private void InitializeComponent()
        {
            this.MenuWriting = new Panel();
            this.MenuSpeaking = new Panel();
            this.btnPart3 = new MenuItem();
            this.btnPart2 = new MenuItem();
            this.btnPart1 = new MenuItem();
            this.btnSpeaking = new MenuItem();
            this.btnTask2 = new MenuItem();
            this.btnTask1 = new MenuItem();
            this.btnWriting = new MenuItem();
            this.btnReading = new MenuItem();
            this.btnListening = new MenuItem();
            this.MenuWriting.SuspendLayout();
            this.MenuSpeaking.SuspendLayout();
            base.SuspendLayout();
            this.MenuWriting.Controls.Add(this.btnTask2);
            this.MenuWriting.Controls.Add(this.btnTask1);
            this.MenuWriting.Controls.Add(this.btnWriting);
            this.MenuWriting.Dock = DockStyle.Top;
            this.MenuWriting.Location = new Point(0, 92);
            this.MenuWriting.Name = "MenuWriting";
            this.MenuWriting.Size = new Size(224, 125);
            this.MenuWriting.TabIndex = 2;
            this.MenuSpeaking.Controls.Add(this.btnPart3);
            this.MenuSpeaking.Controls.Add(this.btnPart2);
            this.MenuSpeaking.Controls.Add(this.btnPart1);
            this.MenuSpeaking.Controls.Add(this.btnSpeaking);
            this.MenuSpeaking.Dock = DockStyle.Top;
            this.MenuSpeaking.Location = new Point(0, 217);
            this.MenuSpeaking.Name = "MenuSpeaking";
            this.MenuSpeaking.Size = new Size(224, 160);
            this.MenuSpeaking.TabIndex = 3;
            this.btnPart3.ArrowHighlight = null;
            this.btnPart3.ArrowNormal = null;
            this.btnPart3.BackColor = Color.Transparent;
            this.btnPart3.Dock = DockStyle.Top;
            this.btnPart3.FlatAppearance.BorderSize = 0;
            this.btnPart3.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnPart3.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnPart3.FlatStyle = FlatStyle.Flat;
            this.btnPart3.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnPart3.ForeColor = Color.FromArgb(53, 50, 44);
            this.btnPart3.HighlightColor = Color.FromArgb(207, 194, 158);
            this.btnPart3.HightImage = Resource.BottomItemHighlight;
            this.btnPart3.Image = null;
            this.btnPart3.IsArrow = false;
            this.btnPart3.IsDown = true;
            this.btnPart3.Location = new Point(0, 121);
            this.btnPart3.Name = "btnPart3";
            this.btnPart3.NormalColor = Color.FromArgb(53, 50, 44);
            this.btnPart3.NormalImage = Resource.BottomItemNormal;
            this.btnPart3.ParentMenu = null;
            this.btnPart3.Size = new Size(224, 38);
            this.btnPart3.TabIndex = 5;
            this.btnPart3.Text = "Part 3";
            this.btnPart3.UseVisualStyleBackColor = false;
            this.btnPart2.ArrowHighlight = null;
            this.btnPart2.ArrowNormal = null;
            this.btnPart2.BackColor = Color.Transparent;
            this.btnPart2.Dock = DockStyle.Top;
            this.btnPart2.FlatAppearance.BorderSize = 0;
            this.btnPart2.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnPart2.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnPart2.FlatStyle = FlatStyle.Flat;
            this.btnPart2.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnPart2.ForeColor = Color.FromArgb(53, 50, 44);
            this.btnPart2.HighlightColor = Color.FromArgb(207, 194, 158);
            this.btnPart2.HightImage = Resource.ItemHighlight;
            this.btnPart2.Image = null;
            this.btnPart2.IsArrow = false;
            this.btnPart2.IsDown = true;
            this.btnPart2.Location = new Point(0, 83);
            this.btnPart2.Name = "btnPart2";
            this.btnPart2.NormalColor = Color.FromArgb(53, 50, 44);
            this.btnPart2.NormalImage = Resource.ItemNormal;
            this.btnPart2.ParentMenu = null;
            this.btnPart2.Size = new Size(224, 38);
            this.btnPart2.TabIndex = 4;
            this.btnPart2.Text = "Part 2";
            this.btnPart2.UseVisualStyleBackColor = false;
            this.btnPart1.ArrowHighlight = null;
            this.btnPart1.ArrowNormal = null;
            this.btnPart1.BackColor = Color.Transparent;
            this.btnPart1.Dock = DockStyle.Top;
            this.btnPart1.FlatAppearance.BorderSize = 0;
            this.btnPart1.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnPart1.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnPart1.FlatStyle = FlatStyle.Flat;
            this.btnPart1.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnPart1.ForeColor = Color.FromArgb(53, 50, 44);
            this.btnPart1.HighlightColor = Color.FromArgb(207, 194, 158);
            this.btnPart1.HightImage = Resource.ItemHighlight;
            this.btnPart1.Image = null;
            this.btnPart1.IsArrow = false;
            this.btnPart1.IsDown = true;
            this.btnPart1.Location = new Point(0, 46);
            this.btnPart1.Name = "btnPart1";
            this.btnPart1.NormalColor = Color.FromArgb(53, 50, 44);
            this.btnPart1.NormalImage = Resource.ItemNormal;
            this.btnPart1.ParentMenu = null;
            this.btnPart1.Size = new Size(224, 37);
            this.btnPart1.TabIndex = 3;
            this.btnPart1.Text = "Part 1";
            this.btnPart1.UseVisualStyleBackColor = false;
            this.btnSpeaking.ArrowHighlight = Resource.ArrowHighlight;
            this.btnSpeaking.ArrowNormal = Resource.Arrow;
            this.btnSpeaking.BackColor = Color.Transparent;
            this.btnSpeaking.Dock = DockStyle.Top;
            this.btnSpeaking.FlatAppearance.BorderSize = 0;
            this.btnSpeaking.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnSpeaking.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnSpeaking.FlatStyle = FlatStyle.Flat;
            this.btnSpeaking.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnSpeaking.ForeColor = Color.FromArgb(53, 50, 44);
            this.btnSpeaking.HighlightColor = Color.FromArgb(207, 194, 158);
            this.btnSpeaking.HightImage = Resource.TopItemHighlight;
            this.btnSpeaking.Image = null;
            this.btnSpeaking.IsArrow = true;
            this.btnSpeaking.IsDown = false;
            this.btnSpeaking.Location = new Point(0, 0);
            this.btnSpeaking.Name = "btnSpeaking";
            this.btnSpeaking.NormalColor = Color.FromArgb(53, 50, 44);
            this.btnSpeaking.NormalImage = Resource.TopItemNormal;
            this.btnSpeaking.ParentMenu = null;
            this.btnSpeaking.Size = new Size(224, 46);
            this.btnSpeaking.TabIndex = 2;
            this.btnSpeaking.Text = "Speaking";
            this.btnSpeaking.UseVisualStyleBackColor = false;
            this.btnTask2.ArrowHighlight = null;
            this.btnTask2.ArrowNormal = null;
            this.btnTask2.BackColor = Color.Transparent;
            this.btnTask2.Dock = DockStyle.Top;
            this.btnTask2.FlatAppearance.BorderSize = 0;
            this.btnTask2.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnTask2.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnTask2.FlatStyle = FlatStyle.Flat;
            this.btnTask2.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnTask2.ForeColor = Color.FromArgb(53, 50, 44);
            this.btnTask2.HighlightColor = Color.FromArgb(207, 194, 158);
            this.btnTask2.HightImage = Resource.BottomItemHighlight;
            this.btnTask2.Image = null;
            this.btnTask2.IsArrow = false;
            this.btnTask2.IsDown = true;
            this.btnTask2.Location = new Point(0, 83);
            this.btnTask2.Name = "btnTask2";
            this.btnTask2.NormalColor = Color.FromArgb(53, 50, 44);
            this.btnTask2.NormalImage = Resource.BottomItemNormal;
            this.btnTask2.ParentMenu = null;
            this.btnTask2.Size = new Size(224, 38);
            this.btnTask2.TabIndex = 4;
            this.btnTask2.Text = "Task 2";
            this.btnTask2.UseVisualStyleBackColor = false;
            this.btnTask1.ArrowHighlight = null;
            this.btnTask1.ArrowNormal = null;
            this.btnTask1.BackColor = Color.Transparent;
            this.btnTask1.Dock = DockStyle.Top;
            this.btnTask1.FlatAppearance.BorderSize = 0;
            this.btnTask1.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnTask1.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnTask1.FlatStyle = FlatStyle.Flat;
            this.btnTask1.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnTask1.ForeColor = Color.FromArgb(53, 50, 44);
            this.btnTask1.HighlightColor = Color.FromArgb(207, 194, 158);
            this.btnTask1.HightImage = Resource.ItemHighlight;
            this.btnTask1.Image = null;
            this.btnTask1.IsArrow = false;
            this.btnTask1.IsDown = true;
            this.btnTask1.Location = new Point(0, 46);
            this.btnTask1.Name = "btnTask1";
            this.btnTask1.NormalColor = Color.FromArgb(53, 50, 44);
            this.btnTask1.NormalImage = Resource.ItemNormal;
            this.btnTask1.ParentMenu = null;
            this.btnTask1.Size = new Size(224, 37);
            this.btnTask1.TabIndex = 3;
            this.btnTask1.Text = "Task 1";
            this.btnTask1.UseVisualStyleBackColor = false;
            this.btnWriting.ArrowHighlight = Resource.ArrowHighlight;
            this.btnWriting.ArrowNormal = Resource.Arrow;
            this.btnWriting.BackColor = Color.Transparent;
            this.btnWriting.Dock = DockStyle.Top;
            this.btnWriting.FlatAppearance.BorderSize = 0;
            this.btnWriting.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnWriting.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnWriting.FlatStyle = FlatStyle.Flat;
            this.btnWriting.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnWriting.ForeColor = Color.FromArgb(53, 50, 44);
            this.btnWriting.HighlightColor = Color.FromArgb(207, 194, 158);
            this.btnWriting.HightImage = Resource.TopItemHighlight;
            this.btnWriting.Image = null;
            this.btnWriting.IsArrow = true;
            this.btnWriting.IsDown = false;
            this.btnWriting.Location = new Point(0, 0);
            this.btnWriting.Name = "btnWriting";
            this.btnWriting.NormalColor = Color.FromArgb(53, 50, 44);
            this.btnWriting.NormalImage = Resource.TopItemNormal;
            this.btnWriting.ParentMenu = null;
            this.btnWriting.Size = new Size(224, 46);
            this.btnWriting.TabIndex = 2;
            this.btnWriting.Text = "Writing";
            this.btnWriting.UseVisualStyleBackColor = false;
            this.btnReading.ArrowHighlight = null;
            this.btnReading.ArrowNormal = null;
            this.btnReading.BackColor = Color.Transparent;
            this.btnReading.Dock = DockStyle.Top;
            this.btnReading.FlatAppearance.BorderSize = 0;
            this.btnReading.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnReading.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnReading.FlatStyle = FlatStyle.Flat;
            this.btnReading.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnReading.ForeColor = Color.FromArgb(53, 50, 44);
            this.btnReading.HighlightColor = Color.FromArgb(207, 194, 158);
            this.btnReading.HightImage = Resource.ClassfiyBack;
            this.btnReading.Image = null;
            this.btnReading.IsArrow = false;
            this.btnReading.IsDown = true;
            this.btnReading.Location = new Point(0, 46);
            this.btnReading.Name = "btnReading";
            this.btnReading.NormalColor = Color.FromArgb(53, 50, 44);
            this.btnReading.NormalImage = null;
            this.btnReading.ParentMenu = null;
            this.btnReading.Size = new Size(224, 46);
            this.btnReading.TabIndex = 1;
            this.btnReading.Text = "Reading  ：6.5(29/40)";
            this.btnReading.UseVisualStyleBackColor = false;
            this.btnListening.ArrowHighlight = null;
            this.btnListening.ArrowNormal = null;
            this.btnListening.BackColor = Color.Transparent;
            this.btnListening.Dock = DockStyle.Top;
            this.btnListening.FlatAppearance.BorderSize = 0;
            this.btnListening.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnListening.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnListening.FlatStyle = FlatStyle.Flat;
            this.btnListening.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnListening.ForeColor = Color.FromArgb(53, 50, 44);
            this.btnListening.HighlightColor = Color.FromArgb(207, 194, 158);
            this.btnListening.HightImage = Resource.ClassfiyBack;
            this.btnListening.Image = null;
            this.btnListening.IsArrow = false;
            this.btnListening.IsDown = true;
            this.btnListening.Location = new Point(0, 0);
            this.btnListening.Name = "btnListening";
            this.btnListening.NormalColor = Color.FromArgb(53, 50, 44);
            this.btnListening.NormalImage = null;
            this.btnListening.ParentMenu = null;
            this.btnListening.Size = new Size(224, 46);
            this.btnListening.TabIndex = 0;
            this.btnListening.Text = "Listening：5.5(27/40)";
            this.btnListening.UseVisualStyleBackColor = false;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.MenuSpeaking);
            base.Controls.Add(this.MenuWriting);
            base.Controls.Add(this.btnReading);
            base.Controls.Add(this.btnListening);
            base.DoubleBuffered = true;
            base.Name = "ucMenu";
            base.Size = new Size(224, 635);
            this.MenuWriting.ResumeLayout(false);
            this.MenuSpeaking.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
