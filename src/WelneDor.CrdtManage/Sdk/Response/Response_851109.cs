/*
 * Reads the error number, text and path from a 851109 reply into error_info.
 */
using HSUCF.Communication;
using WelneDor.CrdtManage.Sdk.Model;
using HSUF.Wpf.Core.Sdk;

namespace WelneDor.CrdtManage.Sdk.Response
{
    public class Response_851109: IResponse
    {
        public Response_851109()
        {
            this.error_info = new Info_851109();
        }
        /// <summary>
        /// 直接还款提取错误信息
        /// </summary>
        public Info_851109 error_info { set; get; }

        public void Parser(IT2UnPacker unpacker)
        {
            // Only the current row is read and Next is never called; with zero rows, error_info
            // keeps the constructor's blank values.
            if (unpacker.RowCount != 0)
            {
                // Writes into the existing error_info object rather than a new one.
                error_info.error_no = unpacker.GetInt("error_no");
                error_info.error_info = unpacker.GetStr("error_info");
                error_info.error_pathinfo = unpacker.GetStr("error_pathinfo");
            }
        }

        public void Parser(object info)
        {
            error_info = (Info_851109) info;
        }
    }
}
