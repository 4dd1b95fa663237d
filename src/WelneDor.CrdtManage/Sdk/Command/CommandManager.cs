/*
 * Exposes one command per back-end function number; each wraps a call to the shared ApiHandler and
 * picks one member out of its reply. Every getter builds a fresh WorkCommand, so nothing is cached
 * between accesses. All calls pass 10000, the current system_no and -1 for the next three
 * arguments. The last argument is -1 for 851402, 851400 and 851290 and 1 for the rest. Commands
 * 852101 and 853179 both read the same all_error member into List<Info_852101>.
 */
using HSUF.Wpf.Core.Sdk;
using HSUF.Wpf.Core.Threading;
using WelneDor.CrdtManage.Sdk.Model;
using WelneDor.CrdtManage.Sdk.Request;
using System.Collections.Generic;

namespace WelneDor.CrdtManage.Sdk.Command
{
    public class CommandManager
    {
        private ApiHandler apiHandle;
        /// <summary>
        /// Each lambda reads this field when it runs, not when the command is built, so changing
        /// system_no after fetching a command still changes that command's later calls.
        /// </summary>
        public int system_no = 0;
        /// <summary>
        /// The handler is stored as given; a null handler only surfaces when a command runs, not
        /// here.
        /// </summary>
        public CommandManager(ApiHandler apiHandle)
        {
            this.apiHandle = apiHandle;
        }


        /// <summary>
        /// (851402) 信用账户查询委托信息
        /// </summary>
        public IWorkCommand<Request_851402, List<Info_851402>> Command_851402
        {
            get
            {
                return new WorkCommand<Request_851402, List<Info_851402>>(
                    o => apiHandle.Execute(o, 10000, system_no, -1, -1, -1, -1).infoList_851402);
            }
        }

        /// <summary>
        /// (851400) 信用账户查询账户
        /// </summary>
        public IWorkCommand<Request_851400, Info_851400> Command_851400
        {
            get
            {
                return new WorkCommand<Request_851400, Info_851400>(
                    o => apiHandle.Execute(o, 10000, system_no, -1, -1, -1, -1).info_851400);
            }
        }

        /// <summary>
        /// (850024) 查询席位组
        /// </summary>
        public IWorkCommand<Request_850024, List<Info_850024>> Command_850024
        {
            get
            {
                return new WorkCommand<Request_850024, List<Info_850024>>(
                    o => apiHandle.Execute(o, 10000, system_no, -1, -1, -1, 1).info_seats);
            }
        }

        /// <summary>
        /// (851109) 重复报登记
        /// </summary>
        public IWorkCommand<Request_851109, Info_851109> Command_851109
        {
            get
            {
                // Returns the reply's error_info member as a single Info_851109, not as a list.
                return new WorkCommand<Request_851109, Info_851109>(
                    o => apiHandle.Execute(o, 10000, system_no, -1, -1, -1, 1).error_info);
            }
        }

        /// <summary>
        /// (851207) 全部委托查询
        /// </summary>
        public IWorkCommand<Request_851207, List<Info_851207>> Command_851207
        {
            get
            {
                return new WorkCommand<Request_851207, List<Info_851207>>(
                    o => apiHandle.Execute(o, 10000, system_no, -1, -1, -1, 1).info_allentrust);
            }
        }
        /// <summary>
        /// (851290) 信用账户重报
        /// </summary>
        public IWorkCommand<Request_851290, List<Info_851207>> Command_851290
        {
            get
            {
                // Sends Request_851290 but returns the same List<Info_851207> row type as
                // Command_851207, read from info_crdtcbpentrust instead of info_allentrust.
                return new WorkCommand<Request_851290, List<Info_851207>>(
                    o => apiHandle.Execute(o, 10000, system_no, -1, -1, -1, -1).info_crdtcbpentrust);
            }
        }
        /// <summary>
        /// 撤销委托（批量撤单模式） 852101 
        /// </summary>
        public IWorkCommand<Request_852101, List<Info_852101>> Command_852101
        {
            get
            {
                return new WorkCommand<Request_852101, List<Info_852101>>(
                    o => apiHandle.Execute(o, 10000, system_no, -1, -1, -1, 1).all_error);
            }
        }

        /// <summary>
        /// 信用账户撤销明细（853179）
        /// </summary>
        public IWorkCommand<Request_853179, List<Info_852101>> Command_853179
        {
            get
            {
                return new WorkCommand<Request_853179, List<Info_852101>>(
                    o => apiHandle.Execute(o, 10000, system_no, -1, -1, -1, 1).all_error);
            }
        }


    }
}
