/*
 * Collects the error_info string of each row of a 852101 batch reply into all_error, appending to
 * the list created by the constructor; Parser(object) replaces that list with a given one.
 */
using System.Collections.Generic;
using HSUCF.Communication;
using WelneDor.CrdtManage.Sdk.Model;
using HSUF.Wpf.Core.Sdk;

namespace WelneDor.CrdtManage.Sdk.Response
{
    class Response_852101: IResponse
    {
        public Response_852101()
        {
            all_error =new List<Info_852101>(); 
        }
        /// <summary>
        /// 批量委托，操作原因返回
        /// </summary>
        public List<Info_852101> all_error { set; get; }

        public void Parser(IT2UnPacker unpacker)
        {
            for (int i = 0; i < unpacker.RowCount; i++)
            {
                var info=new Info_852101();
                info.error_info = unpacker.GetStr("error_info");
                unpacker.Next();
                // Appends, so parsing twice on one instance keeps both calls' entries.
                all_error.Add(info);
            }
        }

        public void Parser(object info)
        {
            all_error=(List<Info_852101>) info;
        }
    }
}
