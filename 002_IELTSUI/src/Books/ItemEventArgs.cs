using System;

namespace IELTS.UI.Books
{
    /// <summary>
    /// 书架点击事件参数
    /// </summary>
    public class ItemEventArgs : EventArgs
    {
        /// <summary>
        /// 被点击的书，如 "C9"
        /// </summary>
        public string Book { get; private set; }

        public ItemEventArgs(string book)
        {
            this.Book = book;
        }
    }
}
