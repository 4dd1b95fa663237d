/*
 * Packs a batch request for function 852101: InitParams appends three fields to the supplied
 * packer, nesting the busi_data packer's buffer as one char-array field, then the new and previous
 * entrust status characters.
 */
using HSUCF.Communication;
using WelneDor.CrdtManage.Sdk.Response;
using HSUF.Wpf.Core.Sdk;

namespace WelneDor.CrdtManage.Sdk.Request
{
    /// <summary>
    /// 批量委托投保
    /// </summary>
    public class Request_852101: IRequest<Response_852101>
    {
        public char entrust_status { get; set; }

        public char old_entrust_status { get; set; }

        public IT2Packer busi_data { get; set; }

        public int FunctionNo { get { return 852101; } }

        public void InitParams(IT2Packer packer)
        {
            // busi_data must be non-null before InitParams runs.
            packer.AddField("busi_data", (sbyte) HU_FIELD_TYPE.CHAR_ARRAY, busi_data.PackerBuffer);
            packer.AddField("entrust_status", (sbyte) HU_FIELD_TYPE.CHAR, entrust_status);
            packer.AddField("old_entrust_status", (sbyte) HU_FIELD_TYPE.CHAR, old_entrust_status);
        }
    }
}
