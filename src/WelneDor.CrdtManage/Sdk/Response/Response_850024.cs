/*
 * Parses a 850024 reply into info_seats, a list of Info_850024 rows with eight columns each;
 * Parser(object) assigns an existing list.
 */
using System.Collections.Generic;
using HSUCF.Communication;
using WelneDor.CrdtManage.Sdk.Model;
using HSUF.Wpf.Core.Sdk;

namespace WelneDor.CrdtManage.Sdk.Response
{
    public class Response_850024: IResponse
    {
        public Response_850024()
        {
            // Empty until parsed, so readers see null only if Parser(object) is given null.
            info_seats=new List<Info_850024>();
        }

        /// <summary>
        /// 可用交易单元列表
        /// </summary>
        public List<Info_850024> info_seats { set; get; }

        public void Parser(IT2UnPacker unpacker)
        {
            // Built locally and assigned after the loop, so each call replaces the previous result
            // instead of adding to it; zero rows yields an empty list.
            List<Info_850024> list = new List<Info_850024>();
            for (int i = 0; i < unpacker.RowCount; i++)
            {
                var info = new Info_850024();
                info.exchange_type = unpacker.GetStr("exchange_type");
                info.seat_no = unpacker.GetStr("seat_no");
                info.firm_id = unpacker.GetStr("firm_id");
                info.branch_no = unpacker.GetInt("branch_no");
                info.seat_prop = unpacker.GetChar("seat_prop");
                info.en_stock_type = unpacker.GetStr("en_stock_type");
                info.en_client_group = unpacker.GetStr("en_client_group");
                info.default_mark = unpacker.GetChar("default_mark");
                unpacker.Next();
                list.Add(info);
            }
            info_seats = list;
        }

        public void Parser(object info)
        {
            this.info_seats = (List<Info_850024>)info;
        }
    }
}
