/*
 * Packs the 851207 all-entrust query from six values; unlike most requests here, it has no
 * ToString override.
 */
using HSUCF.Communication;
using HSUF.Wpf.Core.Sdk;
using WelneDor.CrdtManage.Sdk.Response;

namespace WelneDor.CrdtManage.Sdk.Request
{
    /// <summary>
    /// 全部委托
    /// </summary>
    public class Request_851207 : IRequest<Response_851207>
    {
        public int RequestNum { get; set; }
        public char OldEntrustStatus { get; set; }

        public int FunctionNo
        {
            get { return 851207; }
        }

        public int BeginTime { get; set; }

        public int EndTime { get; set; }

        public string en_exchange_type { get; set; }

        public int old_record_no { get; set; }

        public void InitParams(IT2Packer packer)
        {
            packer.AddField("request_num", 'I', RequestNum);
            packer.AddField("begin_time", 'I', BeginTime);
            packer.AddField("end_time", 'I', EndTime);
            // OldEntrustStatus is sent under the name en_entrust_status as one 'C' char, while
            // Request_851290 sends that name as a string of up to 32.
            packer.AddField("en_entrust_status", 'C', OldEntrustStatus);
            // No width is given for en_exchange_type.
            packer.AddField("en_exchange_type", 'S', en_exchange_type);
            packer.AddField("old_record_no", 'I', old_record_no);
        }
    }
}
