/*
 * Event data that pairs a clicked menu item with the report control it shows. Both are set only
 * through the constructor.
 */
using System;
using System.Windows.Forms;

namespace IELTS.UI.Common
{
    /// <summary>
    /// 菜单点击事件参数
    /// </summary>
    public class MenuItemEventArgs : EventArgs
    {
        /// <summary>
        /// 被点击的菜单项
        /// </summary>
        public MenuItem Item { get; private set; }

        /// <summary>
        /// 菜单项对应的报告控件，没有报告时为null
        /// </summary>
        public UserControl DataControl { get; private set; }

        public MenuItemEventArgs(MenuItem item, UserControl dataControl)
        {
            this.Item = item;
            this.DataControl = dataControl;
        }
    }
}
