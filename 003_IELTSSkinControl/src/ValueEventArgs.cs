using System;

namespace IELTS.SkinControl
{
    /// <summary>
    /// 值改变事件参数
    /// </summary>
    public class ValueEventArgs : EventArgs
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="value">当前值</param>
        public ValueEventArgs(int value)
        {
            this.Value = value;
        }

        /// <summary>
        /// 当前值
        /// </summary>
        public int Value { get; private set; }
    }
}
