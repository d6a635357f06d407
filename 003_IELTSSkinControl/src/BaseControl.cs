/*
 * Base UserControl for skinned content. The constructor turns on double buffering and a
 * transparent background. OnInit, OnUnLoad, Normal and Maximized are empty virtual hooks for
 * subclasses to override. ParentForm can only be set from inside this assembly.
 */
namespace IELTS.SkinControl
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// 皮肤控件基类
    /// 带有初始化事件
    /// </summary>
    public class BaseControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 父窗体
        /// </summary>
        public SkinForm ParentForm { get; internal set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        public BaseControl()
        {
            this.DoubleBuffered = true;
            this.BackColor = Color.Transparent;
        }

        public virtual void OnInit()
        {
        }

        public virtual void OnUnLoad()
        {
        }

        public virtual void Normal(Size size)
        {
        }

        public virtual void Maximized(Size size)
        {
        }
    }
}
