/*
 * Describes one stock holder account row from Command_851402. Its branch, fund account, stock
 * account, exchange and seat fields use the same names as in Info_851207.
 */
namespace WelneDor.CrdtManage.Sdk.Model
{
    public class Info_851402
    {
        public int branch_no { set; get; }
        public string stock_account { set; get; }
        public string exchange_type { set; get; }
        public string internal_account { set; get; }
        public string fund_account { set; get; }
        public string client_id { set; get; }
        public char main_flag { set; get; }
        public int ordinal { set; get; }
        public char holder_kind { set; get; }
        public char holder_level { set; get; }
        public char report_level { set; get; }
        public char holder_status { set; get; }
        public string holder_rights { set; get; }
        public string holder_restriction { set; get; }
        public char regflag { set; get; }
        public string seat_no { set; get; }
        public char bondreg { set; get; }
        public int open_date { set; get; }
        public string stkholder_ctrlstr { set; get; }
        /// <summary>
        /// position_str is a string, the same type that Request_851400 and Request_851402 send
        /// under the name position_str.
        /// </summary>
        public string position_str { set; get; }
        public char asset_prop { set; get; }
        public int client_group { set; get; }
        public int room_code { set; get; }
    }
}
