/*
 * Drives a screen that queries orders by original status, time window, platform type and market,
 * shows them a page at a time, and sends the ticked ones to a reset window with a chosen new
 * status. Reading LoadedCommand creates every collection and the default times, and its command
 * runs Init, which fills the pick lists and default selections; the other commands assume this has
 * happened. QueryEntrust clears the tables, checks the times, points the shared command manager at
 * the chosen system node and runs a query picked by platform type, with GetEntrustResult filling
 * CommEntrust. refresh then cuts the current page into ShowEntrust, and ResetEntrust copies the
 * checked rows of CommEntrust into ResetSendData for ShowResetStaView.
 */
using HSUCF.WPF.Controls;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using WelneDor.CrdtManage.Model;
using WelneDor.Domain;
using WelneDor.Domain.Model;
using HSUF.Framework.Core.Plugin;
using HSUF.Wpf.Core.Threading;
using System.Windows.Input;
using HSUCF.WPF.Core;
using System.Collections.Generic;

namespace WelneDor.CrdtManage.ViewModel
{
    /// <summary>
    /// Each property keeps its value through the base class GetValue/SetValue helpers, keyed by the
    /// property expression.
    /// </summary>
    public class EntrustStaResetVM : UfcViewModel
    {
        #region Properties

        /// <summary>
        /// var_model:系统节点列表
        /// </summary>
        public ObservableCollection<UftSystemNode> SystemNodeList
        {
            // Replaced as a whole in Init by the node list from GetCrdtUftSysNode; the selected
            // node's SystemNo is used by each query.
            get { return GetValue(() => SystemNodeList); }
            set { SetValue(() => SystemNodeList, value); }
        }

        /// <summary>
        /// var_model:委托列表
        /// </summary>
        public ObservableCollection<info_commentrust> CommEntrust
        {
            // Holds the full query result, which can be many pages long. GetEntrustResult swaps in
            // a new instance, while QueryEntrust, checkall and ResetEntrust read the current one.
            get { return GetValue(() => CommEntrust); }
            set { SetValue(() => CommEntrust, value); }
        }
        /// <summary>
        /// var_model:显示委托列表（用于分页）
        /// </summary>
        public ObservableCollection<info_commentrust> ShowEntrust
        {
            // Only the current page. refresh rebuilds it from CommEntrust, and it holds the same
            // row objects, so ticks made in the grid land on the rows ResetEntrust reads.
            get { return GetValue(() => ShowEntrust); }
            set { SetValue(() => ShowEntrust, value); }
        }
        /// <summary>
        /// var_model:平台类型集合
        /// </summary>
        public ObservableCollection<UftPlatType> PlatTypeList
        {
            get { return GetValue(() => PlatTypeList); }
            set { SetValue(() => PlatTypeList, value); }
        }
        /// <summary>
        /// var_model:原委托状态集合
        /// </summary>
        public ObservableCollection<UftEntrustStatus> OldEntrustStatusList
        {
            get { return GetValue(() => OldEntrustStatusList); }
            set { SetValue(() => OldEntrustStatusList, value); }
        }
        /// <summary>
        /// var_model:新委托状态集合
        /// </summary>
        public ObservableCollection<UftEntrustStatus> NewEntrustStatusList
        {
            get { return GetValue(() => NewEntrustStatusList); }
            set { SetValue(() => NewEntrustStatusList, value); }
        }
        /// <summary>
        /// var_model:市场集合
        /// </summary>
        public ObservableCollection<UftDictObj> ExchangeTypeList
        {
            get { return GetValue(() => ExchangeTypeList); }
            set { SetValue(() => ExchangeTypeList, value); }
        }
        /// <summary>
        /// var_model:委托当前页下标
        /// </summary>
        public int CurrIndex
        {
            // One-based page number: refresh skips (CurrIndex - 1) * PageSize rows. Init sets it
            // to 1.
            get { return GetValue(() => CurrIndex); }
            set { SetValue(() => CurrIndex, value); }
        }
        /// <summary>
        /// var_model:页面记录数
        /// </summary>
        public int RecordCount
        {
            // Set to 0 at the start of each query and to the CommEntrust count once the query
            // returns.
            get { return GetValue(() => RecordCount); }
            set { SetValue(() => RecordCount, value); }
        }
        /// <summary>
        /// var_model:一页显示多少个委托
        /// </summary>
        public int PageSize
        {
            // Init sets this to 20; refresh takes at most this many rows per page.
            get { return GetValue(() => PageSize); }
            set { SetValue(() => PageSize, value); }
        }

        /// <summary>
        /// var_model:当前显示系统节点下拉框
        /// </summary>
        public UftSystemNode SystemNode
        {
            get { return GetValue(() => SystemNode); }
            set { SetValue(() => SystemNode, value); }
        }
        /// <summary>
        /// var_model:当前显示原委托状态下拉框
        /// </summary>
        public UftEntrustStatus OldEntrustStatus
        {
            get { return GetValue(() => OldEntrustStatus); }
            set { SetValue(() => OldEntrustStatus, value); }
        }
        /// <summary>
        /// var_model:当前显示新委托状态下拉框
        /// </summary>
        public UftEntrustStatus NewEntrustStatus
        {
            get { return GetValue(() => NewEntrustStatus); }
            set { SetValue(() => NewEntrustStatus, value); }
        }
        /// <summary>
        /// Last new-status code seen by NewEntrustStaChanged. Init seeds it with the default '1',
        /// so that default does not count as a change.
        /// </summary>
        public char lastNewEntrustStatus;
        /// <summary>
        /// var_model:开始时间
        /// </summary>
        public DateTime BeginTime
        {
            get { return GetValue(() => BeginTime); }
            set { SetValue(() => BeginTime, value); }
        }
        /// <summary>
        /// var_model:结束时间
        /// </summary>
        public DateTime EndTime
        {
            get { return GetValue(() => EndTime); }
            set { SetValue(() => EndTime, value); }
        }
        /// <summary>
        /// vat_model:平台类型
        /// </summary>
        public UftPlatType PlatType
        {
            get { return GetValue(() => PlatType); }
            set { SetValue(() => PlatType, value); }
        }
        /// <summary>
        /// var_model:市场
        /// </summary>
        public UftDictObj EnExchangeType
        {
            get { return GetValue(() => EnExchangeType); }
            set { SetValue(() => EnExchangeType, value); }
        }
        /// <summary>
        /// var_model:复位的数据
        /// </summary>
        public info_resetsenddata ResetSendData
        {
            // Created once by the LoadedCommand getter; ResetEntrust clears and refills its list
            // and header fields each time.
            get { return GetValue(() => ResetSendData); }
            set { SetValue(() => ResetSendData, value); }
        }
        /// <summary>
        /// var_command:全选复选框
        /// </summary>
        public bool IsHeadChecked
        {
            get { return GetValue(() => IsHeadChecked); }
            set { SetValue(() => IsHeadChecked, value); }
        }
        #endregion

        #region Commands
        public ICommand LoadedCommand
        {
            get
            {
                // These assignments run each time the property is read, not when the command runs.
                // A second read replaces every collection and drops any loaded data until Init
                // fills them again.
                this.SystemNodeList = new ObservableCollection<UftSystemNode>();
                this.CommEntrust = new ObservableCollection<info_commentrust>();
                this.ShowEntrust = new ObservableCollection<info_commentrust>();
                this.PlatTypeList = new ObservableCollection<UftPlatType>();
                this.OldEntrustStatusList = new ObservableCollection<UftEntrustStatus>();
                this.NewEntrustStatusList = new ObservableCollection<UftEntrustStatus>();
                this.ExchangeTypeList = new ObservableCollection<UftDictObj>();
                this.ResetSendData = new info_resetsenddata();
                // A time-only string parses to the current date at that time, so the default
                // window runs from midnight to 23:59:59 today.
                this.BeginTime = Convert.ToDateTime("00:00:00");
                this.EndTime = Convert.ToDateTime("23:59:59");
                // Init fills the collections made above, so they must exist before it runs.
                return new RelayCommand(Init);
            }
        }
        /// <summary>
        /// command:新委托状态选中命令,传给交易员的委托数量为待报(1)的委托
        /// </summary>
        public ICommand NewEntrustStaChangedCommand
        {
            get
            {
                // Runs NewEntrustStaChanged, which only warns and never blocks the choice.
                return new RelayCommand(NewEntrustStaChanged);
            }
        }
        /// <summary>
        /// command:显示委托改变
        /// </summary>
        public ICommand PageIndexChangeCommand
        {
            get
            {
                // Page navigation only rebuilds ShowEntrust from the rows already loaded; it does
                // not query again.
                return new RelayCommand(this.refresh);
            }
        }
        /// <summary>
        /// command:查询委托命令
        /// </summary>
        public ICommand QueryEntrustCommand
        {
            get
            {
                return new RelayCommand(this.QueryEntrust);
            }
        }
        /// <summary>
        /// command:复位委托
        /// </summary>
        public ICommand ResetEntrustCommand
        {
            get
            {
                return new RelayCommand(this.ResetEntrust);
            }
        }
        /// <summary>
        /// command:开始时间改变事件
        /// </summary>
        public ICommand BeginValueChangedCommand
        {
            get
            {
                return new RelayCommand(this.BeginTimeValueChanged);
            }
        }
        /// <summary>
        /// command:结束时间改变事件
        /// </summary>
        public ICommand EndValueChangedCommand
        {
            get
            {
                return new RelayCommand(this.EndTimeValueChanged);
            }
        }
        /// <summary>
        /// command:全选复选框command选中
        /// </summary>
        public ICommand CheckALLCommand
        {
            get
            {
                // The checkbox state comes in as the command parameter.
                return new RelayCommand<bool>((isChecked) => checkall(isChecked));
            }
        }

        #endregion

        #region Action

        /// <summary>
        /// action：当开始时间改变到下一个时间的时候如果开始时间大于结束时间就将开始时间改为结束时间
        /// </summary>
        public void BeginTimeValueChanged()
        {
            // Moves the start back to the end, so the two become equal. QueryEntrust still rejects
            // equal times, so one must then be moved apart.
            if (DateTime.Compare(BeginTime, EndTime) > 0)//BeginTime>EndTime
            {
                BeginTime = EndTime;
            }
        }
        /// <summary>
        /// action：当结束时间改变到下一个时间的时候如果开始时间大于结束时间就将结束时间改为开始时间
        /// </summary>
        public void EndTimeValueChanged()
        {
            // Mirrors BeginTimeValueChanged but moves the end instead, again leaving the two times
            // equal.
            if (DateTime.Compare(BeginTime, EndTime) > 0)//BeginTime>EndTime
            {
                EndTime = BeginTime;
            }
        }
        /// <summary>
        /// event:新委托状态选中事件，传给交易员的委托数量为待报(1)的委托
        /// </summary>
        public void NewEntrustStaChanged()
        {
            // Leaves early when the selected code matches the stored one, so picking the same
            // status twice shows no message.
            if (lastNewEntrustStatus == NewEntrustStatus.EntrustStatus)//新委托状态没变
            {
                return;
            }
            else
            {
                lastNewEntrustStatus = NewEntrustStatus.EntrustStatus;//保存上一次的委托状态，用于当新的委托状态没有变化时退出事件，提高效率
            }
            // Only '0' shows a notice, and the selection is kept.
            if (NewEntrustStatus.EntrustStatus == '0')//'0'
            {
                HsMessageBox.Show("当委托状态修改为0时,不会将此委托添加至补漏队列");
            }
        }
        /// <summary>
        /// Example: CurrIndex 3 and PageSize 20 skip 40 rows and take rows 41 to 60. A last page
        /// with fewer rows is simply shorter.
        /// </summary>
        public void refresh()
        {
            //分页计算
            ShowEntrust = new ObservableCollection<info_commentrust>(CommEntrust.Skip((CurrIndex - 1) * PageSize).Take(PageSize));//分页运算
        }

        /// <summary>
        /// function：全选
        /// </summary>
        /// <param name="isChecked"></param>
        public void checkall(bool isChecked)
        {
            //清空表格复位的列表里的委托并将当前表格里所有单选框全部赋值为选中/未选中
            this.ResetSendData.ResetEntrustList.Clear();
            // Ticks or clears every row of CommEntrust, not just the visible page, and also
            // empties any rows left in the reset list.
            foreach (var item in this.CommEntrust)
            {
                item.IsChecked = isChecked;
            }
            // Rebuilds ShowEntrust so the grid gets a fresh collection and shows the new checkbox
            // states.
            refresh();
        }
        /// <summary>
        /// 复位委托
        /// </summary>
        private void ResetEntrust()
        {
            // Only the pair '0' to '0' is refused here. Every other pair, including equal ones,
            // goes on.
            if (OldEntrustStatus.EntrustStatus == '0' && NewEntrustStatus.EntrustStatus == '0')//'0'
            {
                HSUCF.WPF.Controls.HsMessageBox.Show("当委托状态为未报，不能重复修改为未报状态！");
                return;
            }

            // Cleared first so rows from an earlier reset are not sent again.
            this.ResetSendData.ResetEntrustList.Clear();
            this.ResetSendData.old_entrust_status = OldEntrustStatus.EntrustStatus;
            this.ResetSendData.entrust_status = NewEntrustStatus.EntrustStatus;
            // Platform type and market come from the current selections at reset time, which may
            // differ from the ones used by the query that loaded the rows.
            this.ResetSendData.en_plat_type = PlatType.PlatType;
            this.ResetSendData.en_exchange_type = EnExchangeType.SubEntry;

            // Walks from the last row to the first, so the list comes out in reverse order. For
            // example, if rows 0 and 2 are checked, the list holds row 2 and then row 0.
            for (int i = CommEntrust.Count() - 1; i >= 0; i--)
            {
                if (CommEntrust[i].IsChecked)
                {
                    ResetSendData.ResetEntrustList.Add(new info_resetentrust//填充要复位的委托列表
                    {
                        entrust_no = CommEntrust[i].entrust_no,
                        fund_account = CommEntrust[i].fund_account,
                        exchange_type = CommEntrust[i].exchange_type,
                        branch_no = CommEntrust[i].branch_no,
                        stock_account = CommEntrust[i].stock_account,
                        init_date = CommEntrust[i].init_date
                    });
                }
            }
            // With no checked rows, no window opens.
            if (ResetSendData.ResetEntrustList.Count == 0)
            {
                HSUCF.WPF.Controls.HsMessageBox.Show("当前无待处理委托");
                // Past this point ResetSendData holds the status pair, the platform, the market
                // and at least one row, and it goes to ShowResetStaView.
                return;
            }

            //传要复位的数据给解析窗口进行解析
            this.CreateWindow<View.ShowResetStaView>(ResetSendData, true);

        }
        /// <summary>
        /// 初始化面板
        /// </summary>
        private void Init()
        {
            //每页显示的委托数量
            this.PageSize = 20;
            // Pages start at 1, so refresh skips nothing on the first page.
            this.CurrIndex = 1;
            //查询系统节点
            try
            {
                // Replaces the list made by the LoadedCommand getter with the node list from
                // GetCrdtUftSysNode.
                SystemNodeList = WelneDor.Domain.Common.UftFunc.GetCrdtUftSysNode();
                // Indexing [0] needs at least one node. Only HsException is caught here.
                SystemNode = this.SystemNodeList[0];
            }
            catch (HsException wle)
            {
                HsMessageBox.Show(wle.Message);
            }
            //初始化平台类型和委托状态
            try
            {
                // The codes '0' and '1' match the two cases of the switch in QueryEntrust. A
                // platform with any other code would run no query.
                PlatTypeList.Add(new UftPlatType('0', "竞价业务"));
                PlatTypeList.Add(new UftPlatType('1', "综合业务"));
                this.PlatType = this.PlatTypeList[0];
                NewEntrustStatusList.Add(new UftEntrustStatus('0', "未报"));
                NewEntrustStatusList.Add(new UftEntrustStatus('1', "待报"));
                // The default new status is '1'. The next line stores it so NewEntrustStaChanged
                // ignores it.
                NewEntrustStatus = this.NewEntrustStatusList[1];
                lastNewEntrustStatus = NewEntrustStatus.EntrustStatus;

                OldEntrustStatusList.Add(new UftEntrustStatus('0', "未报"));
                OldEntrustStatusList.Add(new UftEntrustStatus('1', "待报"));
                OldEntrustStatusList.Add(new UftEntrustStatus('2', "已报"));
                OldEntrustStatusList.Add(new UftEntrustStatus('3', "已报待撤"));
                // The default original status is '1'. Unlike the new-status list, this one also
                // offers '2' and '3'.
                OldEntrustStatus = this.OldEntrustStatusList[1];
                //查询市场
                ExchangeTypeList = MauftContext.UftDict.GetDictListByName(MauftContext.GetStdfieldResource("@exchange_type"));
                // Passes a probe with SubEntry "1" to choose the default market from the loaded
                // list.
                EnExchangeType = MauftContext.UftDict.GetIndexFromDictCollection(ExchangeTypeList, new UftDictObj { SubEntry = "1" });
            }
            catch (HsException wle)
            {
                HsMessageBox.Show(wle.Message);
            }
        }
        /// <summary>
        /// 查询委托
        /// </summary>
        public void QueryEntrust()
        {
            //清除表格中的委托
            this.ShowEntrust.Clear();
            // Both tables and the count are cleared before the time check, so a rejected query
            // still leaves an empty grid.
            this.CommEntrust.Clear();
            this.RecordCount = 0;
            //起始时间错误
            if (DateTime.Compare(BeginTime, EndTime) >= 0)
            {
                // The check uses >=, so equal start and end times are refused as well.
                HsMessageBox.Show("开始时间大于等于结束时间");
                return;
            }

            // Sets the system number on the shared command manager, so whichever command runs next
            // uses the chosen node.
            UftCrdtContext.CmdManger.system_no = SystemNode.SystemNo;
            int old_record_no = 0;
            // old_record_no becomes -1 only when the original status is '2' and the market's
            // SubEntry is "2"; otherwise it stays 0.
            if (this.OldEntrustStatus.EntrustStatus == '2' && this.EnExchangeType.SubEntry.Equals("2"))
            {
                old_record_no = -1;
            }
            //解析SDK返回消息(查询委托)   
            switch (PlatType.PlatType)
            {
                case '0':
                    // Times are sent as HHmmss integers; for example 09:30:00 becomes "093000",
                    // which is 93000. Up to 10000 rows are requested.
                    UftCrdtContext.CmdManger.Command_851207.ExecuteSync(new Sdk.Request.Request_851207
                    {
                        RequestNum = 10000,  //请求数量
                        OldEntrustStatus = OldEntrustStatus.EntrustStatus,
                        BeginTime = Convert.ToInt32(BeginTime.ToString("HHmmss")),
                        EndTime = Convert.ToInt32(EndTime.ToString("HHmmss")),
                        en_exchange_type = this.EnExchangeType.SubEntry,
                        old_record_no = old_record_no
                    }, GetEntrustResult);
                    break;
                // Same filter as the '0' case, but here the status goes as a string and the
                // request uses this command's own field names.
                case '1':
                    UftCrdtContext.CmdManger.Command_851290.ExecuteSync(new Sdk.Request.Request_851290
                    {
                        RequestNum = 10000,  //请求数量
                        EnEntrustStatus = OldEntrustStatus.EntrustStatus.ToString(),
                        BeginTime = Convert.ToInt32(BeginTime.ToString("HHmmss")),
                        EndTime = Convert.ToInt32(EndTime.ToString("HHmmss")),
                        EnExchangeType = this.EnExchangeType.SubEntry,
                        old_record_no = old_record_no
                    }, GetEntrustResult);
                    break;
            }

            // Reads CommEntrust right after the call, so it relies on GetEntrustResult having run
            // by then.
            RecordCount = CommEntrust.Count();
            refresh();
            // A new result set starts with the select-all box cleared.
            IsHeadChecked = false;
        }


        /// <summary>
        /// 显示委托方法;填充表格数据
        /// </summary>
        /// <param name="wr"></param>
        private void GetEntrustResult(IWorkResult<List<Sdk.Model.Info_851207>> wr)
        {
            // Clearing first means each early return below leaves an empty table.
            this.CommEntrust.Clear();
            // An error, a null result and an empty result each show a message and stop, leaving
            // CommEntrust empty.
            if (wr.IsError == true)
            {
                HSUCF.WPF.Controls.HsMessageBox.Show(wr.ErrorMessage);
                return;
            }
            if (wr.Result == null)
            {
                HSUCF.WPF.Controls.HsMessageBox.Show("查询结果为空");
                return;
            }
            if (wr.Result.Count == 0)
            {
                HSUCF.WPF.Controls.HsMessageBox.Show("当前无待处理委托");
                return;
            }
            // Converts each row with SdkModel2ViewModel and assigns a new collection instead of
            // filling the old one.
            CommEntrust = WelneDor.Domain.Common.UftUtility.SdkModel2ViewModel<Sdk.Model.Info_851207, info_commentrust>(wr.Result);


        }
        #endregion




    }
}
