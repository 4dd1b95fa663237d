/*
 * Static helpers: a lazily created CommandManager bound to the framework ApiHandler, and
 * Convert<T>, which runs an IValueConverter on one value.
 */
using System.Collections.Generic;
using HSUF.Framework;
using HSUF.Wpf.Core.Sdk;
using WelneDor.CrdtManage.Sdk.Command;
using System.Windows.Data;

namespace WelneDor.CrdtManage
{
    public class UftCrdtContext
    {
        private static CommandManager cmdMgr;

        public static CommandManager CmdManger
        {
            get
            {
                if (cmdMgr == null)
                {
                    // Created on first access, which is also when HsufContext.ApiHandler is first
                    // read.
                    cmdMgr = new CommandManager(ApiHandler);
                }
                return cmdMgr;
            }
        }

        private static ApiHandler apiHandler;

        private static ApiHandler ApiHandler {
            // Caches the first non-null handler; a null result is fetched again on the next read.
            get { return apiHandler ?? (apiHandler = HsufContext.ApiHandler); } }
        
        //转换器
        private static List<object> ConvList;

        public static object Convert<T>(object obj) where T:IValueConverter,new()
        {
            T conv=default(T);
            if (ConvList == null) ConvList = new List<object>();
            // Reuses a T already in ConvList, else creates one; target type, parameter and culture
            // are passed as null.
            foreach (var item in ConvList)
            {
                if (item is T)
                {
                    conv = (T)item;
                    return conv.Convert(obj, null, null, null);
                }
            }
            conv = new T();
            return conv.Convert(obj, null, null, null);
        }
    }
}
