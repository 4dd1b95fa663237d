/*
 * Packs the 851290 credit re-report query, which Command_851290 sends before returning rows of
 * Info_851207. InitParams adds all ten properties in declaration order. ToString echoes
 * PositionInt through EndTime as quoted pairs inside braces and leaves old_record_no out of that
 * text.
 */
using HSUCF.Communication;
using HSUF.Wpf.Core.Sdk;
using WelneDor.CrdtManage.Sdk.Response;
using System.Linq;
using System.Text;

namespace WelneDor.CrdtManage.Sdk.Request
{
    //信用账户重报
    public class Request_851290 : IRequest<Response_851290>
    {
        /// <summary>
        /// PositionInt is an int, whereas Request_851400 and Request_851402 send a string
        /// position_str.
        /// </summary>
        public int PositionInt { get; set; }
        public int RequestNum { get; set; }
        public string GroupColumns { get; set; }
        public int TotalAction { get; set; }
        public int MenuId { get; set; }
        public string EnEntrustStatus { get; set; }
        public string EnExchangeType { get; set; }
        public int BeginTime { get; set; }
        public int EndTime { get; set; }
        /// <summary>
        /// old_record_no keeps its snake-case name and is sent under that same name, as in
        /// Request_851207.
        /// </summary>
        public int old_record_no { get; set; }


        // Implementation of IRequest<Response_851290> - begin        
        public int FunctionNo
        {
            get { return 851290; }
        }

        /// <summary>
        /// group_columns and en_exchange_type are 2000 wide and en_entrust_status is 32.
        /// EnEntrustStatus is a string here, so it can hold more than one character, while
        /// Request_851207 sends a single char under the same field name.
        /// </summary>
        public void InitParams(IT2Packer packer)
        {
            packer.AddField("position_int", 'I', PositionInt);
            packer.AddField("request_num", 'I', RequestNum);
            packer.AddField("group_columns", 'S', 2000, GroupColumns);
            packer.AddField("total_action", 'I', TotalAction);
            packer.AddField("menu_id", 'I', MenuId);
            packer.AddField("en_entrust_status", 'S', 32, EnEntrustStatus);
            packer.AddField("en_exchange_type", 'S', 2000, EnExchangeType);
            packer.AddField("begin_time", 'I', BeginTime);
            packer.AddField("end_time", 'I', EndTime);
            packer.AddField("old_record_no", 'I', old_record_no);
        }
        public override string ToString()
        {
            StringBuilder value = new StringBuilder();
            value.Append("{");
            value.Append("\"PositionInt\":\"" + PositionInt + "\"");
            value.Append("\"RequestNum\":\"" + RequestNum + "\"");
            value.Append("\"GroupColumns\":\"" + GroupColumns + "\"");
            value.Append("\"TotalAction\":\"" + TotalAction + "\"");
            value.Append("\"MenuId\":\"" + MenuId + "\"");
            value.Append("\"EnEntrustStatus\":\"" + EnEntrustStatus + "\"");
            value.Append("\"EnExchangeType\":\"" + EnExchangeType + "\"");
            value.Append("\"BeginTime\":\"" + BeginTime + "\"");
            value.Append("\"EndTime\":\"" + EndTime + "\"");
            value.Append("}");
            return value.ToString();
        }
    }
}
