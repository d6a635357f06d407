namespace IELTS.SkinControl
{
    /// <summary>
    /// 圆角位置
    /// </summary>
    public enum RoundStyle
    {
        /// <summary>
        /// 无圆角
        /// </summary>
        None,
        /// <summary>
        /// 四角
        /// </summary>
        All,
        /// <summary>
        /// 左侧两角
        /// </summary>
        Left,
        /// <summary>
        /// 右侧两角
        /// </summary>
        Right,
        /// <summary>
        /// 上方两角
        /// </summary>
        Top,
        /// <summary>
        /// 下方两角
        /// </summary>
        Bottom,
        /// <summary>
        /// 左下角
        /// </summary>
        BottomLeft,
        /// <summary>
        /// 右下角
        /// </summary>
        BottomRight
    }
}
