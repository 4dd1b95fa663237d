/*
 * Packs the 851109 duplicate-report registration request, whose reply Command_851109 reads as one
 * Info_851109 carrying an error number, message and location. InitParams sends the seven
 * properties, and ToString echoes them, in the same order.
 */
using HSUCF.Communication;
using HSUF.Wpf.Core.Sdk;
using WelneDor.CrdtManage.Sdk.Response;
using System.Linq;
using System.Text;

namespace WelneDor.CrdtManage.Sdk.Request
{
    /// <summary>
    /// 重复报登记
    /// </summary>
    public class Request_851109 : IRequest<Response_851109>
    {
        public string FundAccount { get; set; }

        public string StockAccount { get; set; }

        public string ExchangeType { get; set; }

        public char Regflag { get; set; }

        public string SeatNo { get; set; }

        public string HolderRights { get; set; }

        public string HolderRestriction { get; set; }

        public int FunctionNo
        {
            get { return 851109; }
        }

        /// <summary>
        /// The string widths are 18, 20, 4, 8, 64 and 64, and regflag goes out as one 'C' char with
        /// no width. The packer field names are lower case with underscores, while the properties
        /// are Pascal-cased, so the strings passed here are the names that reach the call.
        /// </summary>
        public void InitParams(IT2Packer packer)
        {
            packer.AddField("fund_account", 'S', 18, FundAccount);
            packer.AddField("stock_account", 'S', 20, StockAccount);
            packer.AddField("exchange_type", 'S', 4, ExchangeType);
            packer.AddField("regflag", 'C', Regflag);
            packer.AddField("seat_no", 'S', 8, SeatNo);
            packer.AddField("holder_rights", 'S', 64, HolderRights);
            packer.AddField("holder_restriction", 'S', 64, HolderRestriction);
        }
        public override string ToString()
        {
            StringBuilder value = new StringBuilder();
            value.Append("{");
            value.Append("\"FundAccount\":\"" + FundAccount + "\"");
            value.Append("\"StockAccount\":\"" + StockAccount + "\"");
            value.Append("\"ExchangeType\":\"" + ExchangeType + "\"");
            value.Append("\"Regflag\":\"" + Regflag + "\"");
            value.Append("\"SeatNo\":\"" + SeatNo + "\"");
            value.Append("\"HolderRights\":\"" + HolderRights + "\"");
            value.Append("\"HolderRestriction\":\"" + HolderRestriction + "\"");
            value.Append("}");
            return value.ToString();
        }
    }
}
