/*
 * Packs function 853179 the same way as the 852101 request: InitParams writes BusiData's buffer as
 * a char-array field, then EntrustStatus and OldEntrustStatus as single characters, under the same
 * wire field names.
 */
using HSUCF.Communication;
using WelneDor.CrdtManage.Sdk.Response;
using HSUF.Wpf.Core.Sdk;

namespace WelneDor.CrdtManage.Sdk.Request
{
    /// <summary>
    /// 投保&投保撤单
    /// </summary>
    public class Request_853179: IRequest<Response_853179>
    {
        public char EntrustStatus { get; set; }

        public char OldEntrustStatus { get; set; }

        public IT2Packer BusiData { get; set; }

        public int FunctionNo { get { return 853179; } }

        public void InitParams(IT2Packer packer)
        {
            // BusiData must be non-null before InitParams runs.
            packer.AddField("busi_data", (sbyte)HU_FIELD_TYPE.CHAR_ARRAY, BusiData.PackerBuffer);
            packer.AddField("entrust_status", (sbyte)HU_FIELD_TYPE.CHAR, EntrustStatus);
            packer.AddField("old_entrust_status", (sbyte)HU_FIELD_TYPE.CHAR, OldEntrustStatus);
        }
    }
}
