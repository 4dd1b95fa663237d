/*
 * Describes the client record that Command_851400 returns as a single object; id_begindate and
 * id_enddate are plain ints, not a date type.
 */
namespace WelneDor.CrdtManage.Sdk.Model
{
    public class Info_851400
    {
        public string client_id { get; set; }
        public int branch_no { get; set; }
        public string client_name { get; set; }
        public int corp_risk_level { get; set; }
        public char client_status { get; set; }
        public string position_str { get; set; }
        public char id_kind { get; set; }
        public string id_no { get; set; }
        public int client_group { get; set; }
        public int room_code { get; set; }
        public int id_begindate { get; set; }
        public int id_enddate { get; set; }
    }
}
