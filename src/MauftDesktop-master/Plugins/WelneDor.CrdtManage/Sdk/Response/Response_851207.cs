/*
 * Turns a 851207 reply into info_allentrust, a list with one Info_851207 per unpacker row;
 * Parser(object) instead adopts a list that is already built.
 */
using System.Collections.Generic;
using HSUCF.Communication;
using WelneDor.CrdtManage.Sdk.Model;
using HSUF.Wpf.Core.Sdk;

namespace WelneDor.CrdtManage.Sdk.Response
{
    /// <summary>
    /// 可撤委托查询
    /// </summary>
    class Response_851207: IResponse
    {
        public Response_851207()
        {
            // Starts with an empty list so callers can read info_allentrust before any parsing, or
            // without it.
            info_allentrust = new List<Info_851207>();
        }
        public List<Info_851207> info_allentrust { set; get; } 

        public void Parser(IT2UnPacker unpacker)
        {
            // Rows go into a local list that replaces info_allentrust only after the loop, so
            // parsing twice does not accumulate rows.
            List<Info_851207> list = new List<Info_851207>();
            // Each pass reads the unpacker's current row; with RowCount zero the result is an
            // empty list.
            for (int i = 0; i < unpacker.RowCount; i++)
            {
                var info = new Info_851207();
                info.init_date = unpacker.GetInt("init_date");
                info.curr_time = unpacker.GetInt("curr_time");
                info.report_time = unpacker.GetInt("report_time");
                info.fund_account = unpacker.GetStr("fund_account");
                info.exchange_type = unpacker.GetStr("exchange_type");
                info.stock_account = unpacker.GetStr("stock_account");
                info.entrust_no = unpacker.GetInt("entrust_no");
            
                info.entrust_status = unpacker.GetChar("entrust_status");
                info.entrust_bs = unpacker.GetChar("entrust_bs");
                info.stock_code = unpacker.GetStr("stock_code");
                info.stock_type = unpacker.GetStr("stock_type");
                info.entrust_prop = unpacker.GetStr("entrust_prop");
                info.entrust_type = unpacker.GetChar("entrust_type");
                info.entrust_amount = unpacker.GetDouble("entrust_amount");
                info.entrust_price = unpacker.GetDouble("entrust_price");
                info.seat_no = unpacker.GetStr("seat_no");
                info.record_no = unpacker.GetInt("record_no");
                info.branch_no = unpacker.GetInt("branch_no");

                // Next moves the cursor to the following row, so every field above must be read
                // before it.
                unpacker.Next();
                list.Add(info);
            }
            info_allentrust = list;
        }

        public void Parser(object info)
        {
            // Throws InvalidCastException unless info is a List<Info_851207>; the reference itself
            // is stored.
            info_allentrust = (List<Info_851207>) info;
        }
    }
}
