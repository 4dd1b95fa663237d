/*
 * Describes one seat row returned by function 850024; exchange_type, seat_no and branch_no are
 * also fields that Request_850024 sends.
 */
namespace WelneDor.CrdtManage.Sdk.Model
{
    public class Info_850024
    {
        public string exchange_type { get; set; } 
        public string seat_no { get; set; } 
        public string firm_id { get; set; } 
        public int branch_no { get; set; } 
        public char seat_prop { get; set; } 
        public string en_stock_type { get; set; } 
        public string en_client_group { get; set; } 
        public char default_mark { get; set; } 
        public char seatvip_flag { get; set; } 
    }
}
