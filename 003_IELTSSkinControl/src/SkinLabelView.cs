/*
 * Draws its text wrapped at word boundaries and sets its own height to fit the lines. Each paint
 * runs DrawControl, which tidies the text, splits it into words with StringToWords, packs the
 * words into lines with WordsToLines against the control's width, then draws each line LineHeight
 * pixels below the previous one. Changing LineHeight or LineBreak redraws at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IELTS.SkinControl
{
    /// <summary>
    /// 文本显示
    /// </summary>
    public class SkinLabelView : Control
    {
        private int _LineHeight = 30;
        /// <summary>
        /// 行高
        /// </summary>
        [DefaultValue(30)]
        [Category("样式"), Description("行高")]
        public int LineHeight
        {
            get
            {
                return _LineHeight;
            }
            set
            {
                _LineHeight = value;
                DrawControl();
            }
        }

        /// <summary>
        /// A word ends after any of these characters, and that character stays at the end of the
        /// word.
        /// </summary>
        private List<char> _LineBreak = new List<char>() { ' ', ',', '?', '.' };
        /// <summary>
        /// 换行符列表
        /// </summary>
        [Description("换行符")]
        [Category("样式")]
        public List<char> LineBreak
        {
            get
            {
                return _LineBreak;
            }
            set
            {
                _LineBreak = value;
                DrawControl();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawControl();
        }

        void DrawControl()
        {
            // Empty text returns early, leaving the height and the drawn surface as they are.
            if (string.IsNullOrEmpty(this.Text))
            {
                return;
            }
            // Replace makes a single pass, so a run of three spaces becomes two.
            this.Text = this.Text.Trim().Replace("  ", " ");

            string[] words = StringToWords();
            string[] lines = WordsToLines(words);

            // Three lines at the default LineHeight of 30 give a height of 90.
            this.Height = lines.Length * LineHeight;

            int x = 0;
            int y = 0;

            // Draws through CreateGraphics rather than the paint event's Graphics, so the same
            // code also serves the property setters.
            using (Graphics g = this.CreateGraphics())
            using (Brush brush = new SolidBrush(ForeColor))
            {
                foreach (string line in lines)
                {
                    g.DrawString(line, this.Font, brush, new PointF(x, y));
                    y += LineHeight;
                }
            }
        }

        /// <summary>
        /// 一个单词看做是一个整体
        /// 把单词拼成每一行
        /// </summary>
        /// <param name="words"></param>
        /// <returns></returns>
        string[] WordsToLines(string[] words)
        {
            int width = this.Width;
            List<string> lines = new List<string>();

            string line = string.Empty;
            int lineWidth;
            foreach (var word in words)
            {
                // The first word of a line is always taken, so a word wider than the control still
                // gets a line of its own.
                if (!string.IsNullOrEmpty(line))
                {
                    // Measures the line with the next word added. If that is wider than the
                    // control, the current line is closed and the word starts the next one.
                    lineWidth = System.Windows.Forms.TextRenderer.MeasureText(line + word, Font).Width;
                    if (lineWidth > width)
                    {
                        lines.Add(line);
                        line = string.Empty;
                    }
                }

                line += word;
            }
            if (!string.IsNullOrEmpty(line))
            {
                lines.Add(line);
            }
            return lines.ToArray();
        }

        /// <summary>
        /// 将整个大段转化成单词
        /// </summary>
        /// <returns></returns>
        string[] StringToWords()
        {
            List<string> words = new List<string>();

            this.Text = this.Text.Trim().Replace("  ", " ");
            string word = string.Empty;

            // For "Hi, you." this yields "Hi,", " " and "you.". Each break character closes the
            // word it ends, so after a comma a space becomes a word by itself.
            foreach (var item in this.Text.ToCharArray())
            {
                word += item;
                if (LineBreak.Contains(item))
                {
                    words.Add(word);
                    word = string.Empty;
                }
            }
            if (!string.IsNullOrEmpty(word))
            {
                words.Add(word);
            }

            return words.ToArray();
        }

    }
}
