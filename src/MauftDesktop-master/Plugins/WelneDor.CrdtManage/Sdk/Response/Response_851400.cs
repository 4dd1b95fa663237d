/*
 * Reads a 851400 reply into the single info_851400 object; Parser(object) replaces it with a
 * supplied Info_851400.
 */
using WelneDor.CrdtManage.Sdk.Model;
using HSUCF.Communication;
using HSUF.Wpf.Core.Sdk;

namespace WelneDor.CrdtManage.Sdk.Response
{
    public class Response_851400: IResponse
    {
        public Response_851400()
        {
            // A blank object is present until parsing and stays when the reply has zero rows.
            info_851400=new Info_851400();
        }

        /// <summary>
        /// 返回信息
        /// </summary>
        public Info_851400 info_851400 { get; set; }

        public void Parser(IT2UnPacker unpacker)
        {
            for (int i = 0; i < unpacker.RowCount; i++)
            {
                // A new object is created for every row, so with several rows only the last row's
                // values remain.
                info_851400 = new Info_851400();
                this.info_851400.client_id = unpacker.GetStr("client_id");
                this.info_851400.branch_no = unpacker.GetInt("branch_no");
                this.info_851400.client_name = unpacker.GetStr("client_name");
                this.info_851400.corp_risk_level = unpacker.GetInt("corp_risk_level");
                this.info_851400.client_status = unpacker.GetChar("client_status");
                this.info_851400.position_str = unpacker.GetStr("position_str");
                this.info_851400.id_kind = unpacker.GetChar("id_kind");
                this.info_851400.id_no = unpacker.GetStr("id_no");
                this.info_851400.client_group = unpacker.GetInt("client_group");
                this.info_851400.room_code = unpacker.GetInt("room_code");
                this.info_851400.id_begindate = unpacker.GetInt("id_begindate");
                this.info_851400.id_enddate = unpacker.GetInt("id_enddate");

                // Advances to the next row; the loop body always reads the current one.
                unpacker.Next();
            }
        }

        public void Parser(object info)
        {
            // Throws InvalidCastException if info is not an Info_851400.
            this.info_851400 = (Info_851400)info;
        }
    }
}
