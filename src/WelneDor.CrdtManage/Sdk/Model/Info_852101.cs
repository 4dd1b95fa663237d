namespace WelneDor.CrdtManage.Sdk.Model
{
    /// <summary>
    /// Per-item error row shared by 852101 and 853179 through all_error.
    /// </summary>
    public class Info_852101
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public int error_no { get; set; }

        /// <summary>
        /// 错误提示
        /// </summary>
        public string error_info { get; set; }

        /// <summary>
        /// 错误定位
        /// </summary>
        public string error_pathifo { get; set; }
    }
}
