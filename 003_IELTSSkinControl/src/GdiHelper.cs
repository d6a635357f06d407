/*
 * Static GDI+ drawing helpers. DrawBackImage and DrawBackground fill a region with a linear
 * gradient and can outline a path and draw an icon, either into a new bitmap whose unpainted area
 * turns transparent or onto a caller's Graphics. The two DrawRect overloads cut one frame out of
 * an image holding Totalindex equal-width frames side by side and stretch it into a target
 * rectangle; the longer overload keeps margin slices unscaled. CreatePath builds rounded-rectangle
 * outlines, Aero extends the DWM frame, and GetThumImage scales images down.
 */
namespace IELTS.SkinControl
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// GDI帮助类
    /// </summary>
    public class GdiHelper
    {
        /// <summary>
        /// 背景渐变色
        /// </summary>
        /// <param name="rect">矩形范围</param>
        /// <param name="region">区域</param>
        /// <param name="path">图形路径</param>
        /// <param name="borderColor">边框颜色</param>
        /// <param name="BeginColor">渐变色</param>
        /// <param name="EndColor">渐变结束色</param>
        /// <param name="mode">渐变模式</param>
        public static Bitmap DrawBackImage(Rectangle rect, Region region, GraphicsPath path, Color borderColor, Color BeginColor, Color EndColor, LinearGradientMode mode)
        {
            // Delegates with a null icon, so no icon is drawn.
            return DrawBackImage(rect, region, path, borderColor, BeginColor, EndColor, mode, null);
        }

        public static Bitmap DrawBackImage(Rectangle rect, Region region, GraphicsPath path, Color borderColor, Color BeginColor, Color EndColor, LinearGradientMode mode, Icon icon)
        {
            // Only rect's size sets the bitmap. Region, path and the gradient's rect are all
            // placed in bitmap coordinates starting at (0, 0).
            Bitmap image = new Bitmap(rect.Width, rect.Height);
            using (Graphics g = System.Drawing.Graphics.FromImage(image))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                // Everything outside the region stays SystemColors.Control, which MakeTransparent
                // later turns fully transparent. Any gradient or border pixel that exactly equals
                // that colour becomes transparent too.
                g.Clear(SystemColors.Control);
                using (Brush brush = new LinearGradientBrush(rect, BeginColor, EndColor, mode))
                {
                    g.FillRegion(brush, region);
                    // Passing Color.Transparent as borderColor skips the outline.
                    if (borderColor != Color.Transparent)
                    {
                        using (Pen pen = new Pen(borderColor, 1))
                        {
                            g.DrawPath(pen, path);
                        }
                    }
                }
                if (icon != null)
                {
                    // The icon is drawn at its own size with its top-left corner 5 pixels from the
                    // left and 3 from the top.
                    g.DrawIcon(icon, 5, 3);
                }
            }
            image.MakeTransparent(SystemColors.Control);
            return image;
        }

        public static void DrawBackground(Graphics g, Rectangle rect, Region region, GraphicsPath path, Color borderColor, Color BeginColor, Color EndColor, LinearGradientMode mode, Icon icon)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            // Does the same drawing as DrawBackImage but onto the caller's Graphics. The smoothing
            // settings stay changed on g afterwards, Clear fills the whole clip area with
            // SystemColors.Control, and nothing is made transparent.
            g.Clear(SystemColors.Control);
            using (Brush brush = new LinearGradientBrush(rect, BeginColor, EndColor, mode))
            {
                g.FillRegion(brush, region);
                if (borderColor != Color.Transparent)
                {
                    using (Pen pen = new Pen(borderColor, 1))
                    {
                        g.DrawPath(pen, path);
                    }
                }
            }
            if (icon != null)
            {
                g.DrawIcon(icon, 5, 3);
            }
        }

        /// <summary>
        /// 图片平铺
        /// </summary>
        /// <param name="img">背景图片</param>
        /// <param name="r">需要绘制的矩形范围</param>
        /// <param name="lr">LeftAndRight</param>
        /// <param name="index">索引</param>
        /// <param name="Totalindex">图片资源中的图元总数</param>
        public static void DrawRect(Graphics g, Bitmap img, System.Drawing.Rectangle r, System.Drawing.Rectangle lr, int index, int Totalindex)
        {
            // A null image draws nothing. Totalindex must be at least 1, since the integer
            // divisions by it throw DivideByZeroException at 0.
            if (img == null) return;
            //取得单个图元宽度按照Index排序
            System.Drawing.Rectangle cutoutRect;
            System.Drawing.Rectangle targetRect;
            // index is 1-based, and the product is taken before dividing: a 300-pixel strip of 3
            // frames gives frame width 100, and index 2 starts at (2 - 1) * 300 / 3 = 100.
            Int32 iStartRec = (index - 1) * img.Width / Totalindex;//起始坐标
            Int32 yStart = 0;//图元Y轴起始坐标
            Int32 Xstart = r.Left;
            Int32 Ystart = r.Top;
            // The case is chosen by comparing r with one frame (img.Width / Totalindex wide,
            // img.Height tall), where equal counts as fitting. Only lr's Left, Top, Right and
            // Bottom are read, as margin sizes in pixels. If r is taller but not wider, three
            // vertical slices are drawn: the top lr.Top rows and bottom lr.Bottom rows keep their
            // height, the middle stretches, and every slice is scaled to r.Width.
            if (r.Height > img.Height && r.Width <= img.Width / Totalindex)
            {
                //绘制左侧PicBoxWidth1边
                cutoutRect = new System.Drawing.Rectangle(iStartRec, yStart, img.Width / Totalindex, lr.Top);
                targetRect = new System.Drawing.Rectangle(Xstart, Ystart, r.Width, lr.Top);
                g.DrawImage(img, targetRect, cutoutRect, GraphicsUnit.Pixel);

                cutoutRect = new System.Drawing.Rectangle(iStartRec, yStart + lr.Top, img.Width / Totalindex, img.Height - lr.Top - lr.Bottom);
                targetRect = new System.Drawing.Rectangle(Xstart, Ystart + lr.Top, r.Width, r.Height - lr.Top - lr.Bottom);
                // With no top or bottom margin the middle slice would span the whole frame height.
                // It is shortened by one, so the source stops one row above the image's last row.
                if (lr.Top + lr.Bottom == 0)
                {
                    cutoutRect.Height -= 1;//最后一行纠正
                }
                g.DrawImage(img, targetRect, cutoutRect, GraphicsUnit.Pixel);

                cutoutRect = new System.Drawing.Rectangle(iStartRec, yStart + img.Height - lr.Bottom, img.Width / Totalindex, lr.Bottom);
                targetRect = new System.Drawing.Rectangle(Xstart, Ystart + r.Height - lr.Bottom, r.Width, lr.Bottom);
                g.DrawImage(img, targetRect, cutoutRect, GraphicsUnit.Pixel);
            }
            else if (r.Height <= img.Height && r.Width > img.Width / Totalindex)
            {
                // If r is wider but not taller, three horizontal slices are drawn: the lr.Left and
                // lr.Right columns keep their width, the middle column stretches to r.Width -
                // lr.Left - lr.Right, and all three take r.Height.
                cutoutRect = new System.Drawing.Rectangle(iStartRec, yStart, lr.Left, img.Height);
                targetRect = new System.Drawing.Rectangle(Xstart, Ystart, lr.Left, r.Height);
                g.DrawImage(img, targetRect, cutoutRect, GraphicsUnit.Pixel);

                cutoutRect = new System.Drawing.Rectangle(iStartRec + lr.Left, yStart, img.Width / Totalindex - lr.Left - lr.Right, img.Height);
                targetRect = new System.Drawing.Rectangle(Xstart + lr.Left, Ystart, r.Width - lr.Left - lr.Right, r.Height);
                g.DrawImage(img, targetRect, cutoutRect, GraphicsUnit.Pixel);

                cutoutRect = new System.Drawing.Rectangle(iStartRec + img.Width / Totalindex - lr.Right, yStart, lr.Right, img.Height);
                targetRect = new System.Drawing.Rectangle(Xstart + r.Width - lr.Right, Ystart, lr.Right, r.Height);
                g.DrawImage(img, targetRect, cutoutRect, GraphicsUnit.Pixel);
            }
            else if (r.Height <= img.Height && r.Width <= img.Width / Totalindex)
            {
                // If r fits in both directions, the whole frame is scaled into r, with the source
                // height one row short of img.Height so the image's bottom row is dropped.
                cutoutRect = new System.Drawing.Rectangle((index - 1) * img.Width / Totalindex, 0, img.Width / Totalindex, img.Height - 1);
                g.DrawImage(img, new System.Drawing.Rectangle(Xstart, Ystart, r.Width, r.Height), cutoutRect, GraphicsUnit.Pixel);
            }
            else if (r.Height > img.Height && r.Width > img.Width / Totalindex)
            {
                //绘制左上角
                cutoutRect = new System.Drawing.Rectangle(iStartRec, yStart, lr.Left, lr.Top);
                // If r is larger in both directions, the four corners are copied unscaled, the top
                // and bottom edges stretch only in width, the left and right edges only in height,
                // and the centre in both. Example: a 60 by 60 frame with margins of 20 drawn into
                // a 200 by 100 r maps the 20 by 20 top edge to 160 by 20 and the 20 by 20 centre
                // to 160 by 60.
                targetRect = new System.Drawing.Rectangle(Xstart, Ystart, lr.Left, lr.Top);
                g.DrawImage(img, targetRect, cutoutRect, GraphicsUnit.Pixel);
                //绘制左下角
                cutoutRect = new System.Drawing.Rectangle(iStartRec, yStart + img.Height - lr.Bottom, lr.Left, lr.Bottom);
                targetRect = new System.Drawing.Rectangle(Xstart, Ystart + r.Height - lr.Bottom, lr.Left, lr.Bottom);
                g.DrawImage(img, targetRect, cutoutRect, GraphicsUnit.Pixel);

                //绘制左侧PicBoxWidth1边
                cutoutRect = new System.Drawing.Rectangle(iStartRec, yStart + lr.Top, lr.Left, img.Height - lr.Top - lr.Bottom);
                targetRect = new System.Drawing.Rectangle(Xstart, Ystart + lr.Top, lr.Left, r.Height - lr.Top - lr.Bottom);
                g.DrawImage(img, targetRect, cutoutRect, GraphicsUnit.Pixel);

                //绘制顶部
                cutoutRect = new System.Drawing.Rectangle(iStartRec + lr.Left, yStart, img.Width / Totalindex - lr.Left - lr.Right, lr.Top);
                targetRect = new System.Drawing.Rectangle(Xstart + lr.Left, Ystart, r.Width - lr.Left - lr.Right, lr.Top);
                g.DrawImage(img, targetRect, cutoutRect, GraphicsUnit.Pixel);

                //绘制右上角
                cutoutRect = new System.Drawing.Rectangle(iStartRec + img.Width / Totalindex - lr.Right, yStart, lr.Right, lr.Top);
                targetRect = new System.Drawing.Rectangle(Xstart + r.Width - lr.Right, Ystart, lr.Right, lr.Top);
                g.DrawImage(img, targetRect, cutoutRect, GraphicsUnit.Pixel);

                //绘制右侧PicBoxWidth1边
                cutoutRect = new System.Drawing.Rectangle(iStartRec + img.Width / Totalindex - lr.Right, yStart + lr.Top, lr.Right, img.Height - lr.Top - lr.Bottom);
                targetRect = new System.Drawing.Rectangle(Xstart + r.Width - lr.Right, Ystart + lr.Top, lr.Right, r.Height - lr.Top - lr.Bottom);
                g.DrawImage(img, targetRect, cutoutRect, GraphicsUnit.Pixel);

                //绘制右下角
                cutoutRect = new System.Drawing.Rectangle(iStartRec + img.Width / Totalindex - lr.Right, yStart + img.Height - lr.Bottom, lr.Right, lr.Bottom);
                targetRect = new System.Drawing.Rectangle(Xstart + r.Width - lr.Right, Ystart + r.Height - lr.Bottom, lr.Right, lr.Bottom);
                g.DrawImage(img, targetRect, cutoutRect, GraphicsUnit.Pixel);

                //绘制底部
                cutoutRect = new System.Drawing.Rectangle(iStartRec + lr.Left, yStart + img.Height - lr.Bottom, img.Width / Totalindex - lr.Left - lr.Right, lr.Bottom);
                targetRect = new System.Drawing.Rectangle(Xstart + lr.Left, Ystart + r.Height - lr.Bottom, r.Width - lr.Left - lr.Right, lr.Bottom);
                g.DrawImage(img, targetRect, cutoutRect, GraphicsUnit.Pixel);

                //绘制中间
                cutoutRect = new System.Drawing.Rectangle(iStartRec + lr.Left, yStart + lr.Top, img.Width / Totalindex - lr.Left - lr.Right, img.Height - lr.Top - lr.Bottom);
                targetRect = new System.Drawing.Rectangle(Xstart + lr.Left, Ystart + lr.Top, r.Width - lr.Left - lr.Right, r.Height - lr.Top - lr.Bottom);
                g.DrawImage(img, targetRect, cutoutRect, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// 绘制矩形
        /// </summary>
        /// <param name="img">背景图片</param>
        /// <param name="r">需要绘制的矩形范围</param>
        /// <param name="index">要绘制的图片在图片资源中的索引</param>
        /// <param name="Totalindex">图片资源中的图元总数</param>
        public static void DrawRect(Graphics g, Bitmap img, System.Drawing.Rectangle r, int index, int Totalindex)
        {
            // Uses the same frame selection as the overload above but without margins: the whole
            // frame, full image height included, is stretched into r. Example: a 90 by 30 strip of
            // 3 frames with index 3 copies source (60, 0, 30, 30).
            if (img == null) return;
            //取得单个图元宽度按照Index排序
            Int32 iWidth = img.Width / Totalindex;
            Int32 iHeight = img.Height;
            System.Drawing.Rectangle cutoutRect;
            System.Drawing.Rectangle targetRect;
            Int32 iStartRec = (index - 1) * iWidth;//起始坐标
            Int32 yStart = 0;//图元Y轴起始坐标
            Int32 Xstart = r.Left;
            Int32 Ystart = r.Top;
            cutoutRect = new System.Drawing.Rectangle(iStartRec, yStart, iWidth, iHeight);
            targetRect = new System.Drawing.Rectangle(Xstart, Ystart, r.Width, r.Height);
            g.DrawImage(img, targetRect, cutoutRect, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// 创建一个圆角矩形
        /// </summary>
        /// <param name="rect">范围矩形</param>
        /// <param name="radius">角度</param>
        /// <param name="style">角度位置类型</param>
        /// <param name="correction">角度修改</param>
        /// <returns></returns>
        public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction)
        {
            GraphicsPath path = new GraphicsPath();
            // With correction set, right and bottom coordinates are pulled in by 1 pixel: for rect
            // (0, 0, 100, 50) and radius 10, the top-right arc's box starts at x = 100 - 10 - 1 =
            // 89.
            int correctionValue = correction ? 1 : 0;
            // radius is passed to AddArc as the width and height of each corner's bounding box, so
            // the curve's actual radius is half of it. Arcs run clockwise starting from the left
            // (180°), and GraphicsPath joins consecutive arcs and lines with straight segments, so
            // each case adds only its corners and the edges the joins do not supply. CloseFigure
            // then joins the end back to the start. A style not handled here adds nothing, leaving
            // an empty path.
            switch (style)
            {
                case RoundStyle.None:
                    path.AddRectangle(rect);
                    break;
                case RoundStyle.All:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - correctionValue, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - correctionValue, rect.Bottom - radius - correctionValue, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - correctionValue, radius, radius, 90, 90);
                    break;
                case RoundStyle.Left:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    // Only the left corners are rounded; the right edge is this explicit line, and
                    // the top and bottom edges come from the automatic joins.
                    path.AddLine(rect.Right - correctionValue, rect.Y, rect.Right - correctionValue, rect.Bottom - correctionValue);
                    path.AddArc(rect.X, rect.Bottom - radius - correctionValue, radius, radius, 90, 90);
                    break;
                case RoundStyle.Right:
                    path.AddArc(rect.Right - radius - correctionValue, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - correctionValue, rect.Bottom - radius - correctionValue, radius, radius, 0, 90);
                    path.AddLine(rect.X, rect.Bottom - correctionValue, rect.X, rect.Y);
                    break;
                case RoundStyle.Top:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - correctionValue, rect.Y, radius, radius, 270, 90);
                    path.AddLine(rect.Right - correctionValue, rect.Bottom - correctionValue, rect.X, rect.Bottom - correctionValue);
                    break;
                case RoundStyle.Bottom:
                    path.AddArc(rect.Right - radius - correctionValue, rect.Bottom - radius - correctionValue, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - correctionValue, radius, radius, 90, 90);
                    path.AddLine(rect.X, rect.Y, rect.Right - correctionValue, rect.Y);
                    break;
                case RoundStyle.BottomLeft:
                    path.AddArc(rect.X, rect.Bottom - radius - correctionValue, radius, radius, 90, 90);
                    path.AddLine(rect.X, rect.Y, rect.Right - correctionValue, rect.Y);
                    path.AddLine(rect.Right - correctionValue, rect.Y, rect.Right - correctionValue, rect.Bottom - correctionValue);
                    break;
                case RoundStyle.BottomRight:
                    path.AddArc(rect.Right - radius - correctionValue, rect.Bottom - radius - correctionValue, radius, radius, 0, 90);
                    path.AddLine(rect.X, rect.Bottom - correctionValue, rect.X, rect.Y);
                    path.AddLine(rect.X, rect.Y, rect.Right - correctionValue, rect.Y);
                    break;
            }
            path.CloseFigure();//闭合图形
            return path;
        }

        /// <summary>
        /// 激活Aero效果
        /// </summary>
        /// <param name="form"></param>
        public static void Aero(Form form)
        {
            // When Win32.DwmIsCompositionEnabled returns false, nothing happens.
            if (Win32.DwmIsCompositionEnabled())
            {
                Win32.MARGINS margins = new Win32.MARGINS();
                // Each margin equals width + height, larger than either client dimension, so the
                // glass frame extends across the entire client area.
                margins.Right = margins.Left = margins.Top = margins.Bottom = form.Width + form.Height;
                Win32.DwmExtendFrameIntoClientArea(form.Handle, ref margins);
            }
        }

        public static System.Drawing.Image GetThumImage(Image sourceImage, int desiredWidth)
        {
            int Height = 0;
            int Width = 0;
            // A source no wider than desiredWidth is returned as the same object, not a copy.
            if (desiredWidth >= sourceImage.Width)
            {
                return sourceImage;
            }
            Width = desiredWidth;
            // The height keeps the aspect ratio using integer division: 1000 by 750 at
            // desiredWidth 200 gives 200 * 750 / 1000 = 150.
            Height = (desiredWidth * sourceImage.Height) / sourceImage.Width;
            return sourceImage.GetThumbnailImage(Width, Height, null, IntPtr.Zero);
        }

        public static System.Drawing.Image GetThumImage(System.Drawing.Image initImage, int targetWidth, int targetHeight)
        {

            // An image fitting both limits comes back as the same instance; every other path
            // returns a new Bitmap.
            if (initImage.Width <= targetWidth && initImage.Height <= targetHeight)
            {
                return initImage;
            }
            double w, h;
            double wb = initImage.Width, hb = initImage.Height;
            // Landscape and square images are checked against targetWidth only, and portrait
            // images against targetHeight only; when the checked side already fits, the size is
            // kept. Example: 800 by 600 into 200 by 200 gives 200 by 150, and 600 by 800 gives 150
            // by 200.
            if (initImage.Width > initImage.Height || initImage.Width == initImage.Height)
            {
                if (initImage.Width > targetWidth)
                {
                    w = targetWidth;
                    h = ((double)targetWidth / initImage.Width) * initImage.Height;
                }
                else
                {
                    w = wb;
                    h = hb;
                }
            }
            else if (initImage.Height > targetHeight)
            {
                h = targetHeight;
                w = ((double)targetHeight / initImage.Height) * initImage.Width;
            }
            else
            {
                w = wb;
                h = hb;
            }
            // The int casts truncate fractional sizes.
            System.Drawing.Image bitmap = new Bitmap((int)w, (int)h);
            using (Graphics graphic = Graphics.FromImage(bitmap))
            {
                graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // The white fill shows wherever the source has transparent pixels.
                graphic.Clear(System.Drawing.Color.White);
                graphic.DrawImage(initImage, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), new System.Drawing.Rectangle(0, 0, initImage.Width, initImage.Height), System.Drawing.GraphicsUnit.Pixel);
            }
            return bitmap;
        }
    }
}
