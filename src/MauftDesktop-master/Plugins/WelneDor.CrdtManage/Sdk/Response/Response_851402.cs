/*
 * Builds infoList_851402 from a 851402 reply, one Info_851402 per unpacker row; Parser(object)
 * assigns a prepared list instead.
 */
using System.Collections.Generic;
using HSUCF.Communication;
using WelneDor.CrdtManage.Sdk.Model;
using HSUF.Wpf.Core.Sdk;

namespace WelneDor.CrdtManage.Sdk.Response
{
    public class Response_851402: IResponse
    {
        public Response_851402()
        {
            // The list exists from construction because Parser only appends to it.
            infoList_851402 = new List<Info_851402>();
        }

        public List<Info_851402> infoList_851402 { set; get; } 

        public void Parser(IT2UnPacker unpacker)
        {
            // Iterates RowCount times; each iteration reads the current row's 23 columns and then
            // advances.
            for (int i = 0; i < unpacker.RowCount; i++)
            {
                var info = new Info_851402();
                info.branch_no = unpacker.GetInt("branch_no");
                info.stock_account = unpacker.GetStr("stock_account");
                info.exchange_type = unpacker.GetStr("exchange_type");
                info.internal_account = unpacker.GetStr("internal_account");
                info.fund_account = unpacker.GetStr("fund_account");
                info.client_id = unpacker.GetStr("client_id");
                // Flag columns come back as char, text columns as string, and numeric columns such
                // as ordinal and open_date as int.
                info.main_flag = unpacker.GetChar("main_flag");
                info.ordinal = unpacker.GetInt("ordinal");
                info.holder_kind = unpacker.GetChar("holder_kind");
                info.holder_level = unpacker.GetChar("holder_level");
                info.report_level = unpacker.GetChar("report_level");
                info.holder_status = unpacker.GetChar("holder_status");
                info.holder_rights = unpacker.GetStr("holder_rights");
                info.holder_restriction = unpacker.GetStr("holder_restriction");
                info.regflag = unpacker.GetChar("regflag");
                info.seat_no = unpacker.GetStr("seat_no");
                info.bondreg = unpacker.GetChar("bondreg");
                info.open_date = unpacker.GetInt("open_date");
                info.stkholder_ctrlstr = unpacker.GetStr("stkholder_ctrlstr");
                info.position_str = unpacker.GetStr("position_str");
                info.asset_prop = unpacker.GetChar("asset_prop");
                info.client_group = unpacker.GetInt("client_group");
                info.room_code = unpacker.GetInt("room_code");
                
                unpacker.Next();
                // Appending means repeated Parser calls on one instance keep earlier rows; use a
                // new response per reply to keep results apart.
                infoList_851402.Add(info);
            }
        }

        public void Parser(object info)
        {
            // Replaces the list by reference; any other type throws InvalidCastException.
            this.infoList_851402 = (List<Info_851402>)info;
        }
    }
}
