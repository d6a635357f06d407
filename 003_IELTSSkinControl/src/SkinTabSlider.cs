/*
 * TabControl that always places its tabs on the left; its other overrides only call the base.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace IELTS.SkinControl
{
    /// <summary>
    /// 皮肤化的TabControl――滑动
    /// </summary>
    public class SkinTabSlider : TabControl
    {
        /// <summary>
        /// Hides Alignment with a stored property kept out of the designer, so setting it through a
        /// SkinTabSlider reference leaves the tabs on the left, where the constructor put them.
        /// </summary>
        [Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
        public new TabAlignment Alignment { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public SkinTabSlider()
        {
            base.Alignment = TabAlignment.Left;
        }
         
        /// <summary>
        /// 创建
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }

        protected override void OnSelected(TabControlEventArgs e)
        {
            base.OnSelected(e);
            
        }
        
        protected override void OnTabIndexChanged(EventArgs e)
        {
            base.OnTabIndexChanged(e);
            
        }
    }
}
