/*
 * Builds the 850024 seat-group query: FunctionNo returns the fixed number, and InitParams adds
 * five fields to the packer. ToString lists the same five values as quoted name/value pairs inside
 * braces.
 */
using HSUCF.Communication;
using HSUF.Wpf.Core.Sdk;
using WelneDor.CrdtManage.Sdk.Response;
using System.Linq;
using System.Text;

namespace WelneDor.CrdtManage.Sdk.Request
{
    //查询席位组
    public class Request_850024 : IRequest<Response_850024>
    {
        public string PositionStr { get; set; }

        public int RequestNum { get; set; }

        public string Exchangetype { get; set; }

        public string SeatNo { get; set; }

        public int BranchNo { get; set; }

        public int FunctionNo
        {
            get { return 850024; }
        }

        public void InitParams(IT2Packer packer)
        {
            // Only position_str uses the overload with two numbers, 18 and 0. seat_no and
            // exchange_type allow 4000 characters, and the int fields pass no width. Each 'S' or
            // 'I' code follows the C# type of the value passed with it.
            packer.AddField("position_str", 'S', 18, 0, PositionStr);
            packer.AddField("request_num", 'I', RequestNum);
            packer.AddField("seat_no", 'S', 4000, SeatNo);
            packer.AddField("exchange_type", 'S', 4000, Exchangetype);
            packer.AddField("branch_no", 'I', BranchNo);
        }
        public override string ToString()
        {
            StringBuilder value = new StringBuilder();
            value.Append("{");
            value.Append("\"PositionStr\":\"" + PositionStr + "\"");
            value.Append("\"RequestNum\":\"" + RequestNum + "\"");
            value.Append("\"SeatNo\":\"" + SeatNo + "\"");
            value.Append("\"ExchangeType\":\"" + Exchangetype + "\"");
            value.Append("\"BranchNo\":\"" + BranchNo + "\"");
            value.Append("}");
            return value.ToString();
        }
    }  
}
