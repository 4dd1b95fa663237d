/*
 * Fills info_crdtcbpentrust with one Info_851207 per row of a 851290 reply, reading the same
 * fields as the 851207 parser in a different order; Parser(object) swaps in a ready list.
 */
using System.Collections.Generic;
using HSUCF.Communication;
using WelneDor.CrdtManage.Sdk.Model;
using HSUF.Wpf.Core.Sdk;

namespace WelneDor.CrdtManage.Sdk.Response
{
    public class Response_851290: IResponse
    {
        public Response_851290()
        {
            // Non-null from construction, since Parser appends into this list rather than creating
            // one.
            info_crdtcbpentrust = new List<Info_851207>();
        }
        /// <summary>
        /// 查询可撤单功能下的委托
        /// </summary>
        public List<Info_851207> info_crdtcbpentrust { set; get; }

        public void Parser(IT2UnPacker unpacker)
        {
            // Zero rows leaves the list unchanged.
            for (int i = 0; i < unpacker.RowCount; i++)
            {
                var info = new Info_851207();
                info.init_date = unpacker.GetInt("init_date");
                info.entrust_no = unpacker.GetInt("entrust_no");
                info.curr_time = unpacker.GetInt("curr_time");
                info.branch_no = unpacker.GetInt("branch_no");
                info.fund_account = unpacker.GetStr("fund_account");
                info.exchange_type = unpacker.GetStr("exchange_type");
                info.stock_code = unpacker.GetStr("stock_code");
                info.stock_account = unpacker.GetStr("stock_account");
                info.seat_no = unpacker.GetStr("seat_no");
                info.entrust_prop = unpacker.GetStr("entrust_prop");
                info.entrust_type = unpacker.GetChar("entrust_type");
                info.entrust_bs = unpacker.GetChar("entrust_bs");
                info.entrust_amount = unpacker.GetDouble("entrust_amount");
                info.entrust_status = unpacker.GetChar("entrust_status");
                info.report_time = unpacker.GetInt("report_time");
                info.record_no = unpacker.GetInt("record_no");
                info.stock_type = unpacker.GetStr("stock_type");
                info.entrust_price = unpacker.GetDouble("entrust_price");

                unpacker.Next();
                // Rows are appended to the existing list, so a second Parser call on the same
                // instance adds its rows after the earlier ones, and after those of any list set
                // through Parser(object).
                info_crdtcbpentrust.Add(info);
            }
        }

        public void Parser(object info)
        {
            // The cast throws if info is not a List<Info_851207>.
            this.info_crdtcbpentrust=(List<Info_851207>) info;
        }
    }
}
