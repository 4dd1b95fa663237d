/*
 * Describes one entrust row. Command_851207 and Command_851290 both return lists of this type, and
 * its eighteen fields match info_commentrust in name, type and order.
 */
namespace WelneDor.CrdtManage.Sdk.Model
{
    public class Info_851207
    {
        public int init_date { get; set; }
        public int entrust_no { get; set; }
        public int curr_time { get; set; }
        public int branch_no { get; set; }
        public string fund_account { get; set; }
        public string exchange_type { get; set; }
        public string stock_code { get; set; }
        public string stock_account { get; set; }
        public string seat_no { get; set; }
        public string entrust_prop { get; set; }
        public char entrust_type { get; set; }
        public char entrust_bs { get; set; }
        public double entrust_amount { get; set; }
        /// <summary>
        /// entrust_status is a single char, the same type UftEntrustStatus uses for its code.
        /// </summary>
        public char entrust_status { get; set; }
        public int report_time { get; set; }
        public int record_no { get; set; }
        public string stock_type { get; set; }
        public double entrust_price { get; set; }
    }
}
