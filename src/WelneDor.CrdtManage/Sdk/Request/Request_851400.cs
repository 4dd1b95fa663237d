/*
 * Packs the 851400 credit account query from four values. Its fields, widths and ToString match
 * Request_851402 exactly; only FunctionNo differs.
 */
using HSUCF.Communication;
using HSUF.Wpf.Core.Sdk;
using WelneDor.CrdtManage.Sdk.Response;
using System.Linq;
using System.Text;

namespace WelneDor.CrdtManage.Sdk.Request
{
    //查询信用账户
    public class Request_851400 : IRequest<Response_851400>
    {
        public int RequestNum { get; set; }

        public string PositionStr { get; set; }

        public string FundAccount { get; set; }

        public int MenuId { get; set; }
        public int FunctionNo
        {
            get { return 851400; }
        }

        /// <summary>
        /// position_str may be up to 60 characters and fund_account up to 18, while request_num and
        /// menu_id go as ints with no width. Command_851400 returns one Info_851400 from the reply.
        /// </summary>
        public void InitParams(IT2Packer packer)
        {
            packer.AddField("request_num", 'I', RequestNum);
            packer.AddField("position_str", 'S', 60, PositionStr);
            packer.AddField("fund_account", 'S', 18, FundAccount);
            packer.AddField("menu_id", 'I', MenuId);
        }

        public override string ToString()
        {
            StringBuilder value = new StringBuilder();
            value.Append("{");
            value.Append("\"RequestNum\":\"" + RequestNum + "\"");
            value.Append("\"PositionStr\":\"" + PositionStr + "\"");
            value.Append("\"FundAccount\":\"" + FundAccount + "\"");
            value.Append("\"MenuId\":\"" + MenuId + "\"");
            value.Append("}");
            return value.ToString();
        }
    }
}
