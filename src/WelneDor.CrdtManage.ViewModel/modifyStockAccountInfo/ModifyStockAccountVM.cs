/*
 * Loads a client's securities accounts by fund account and lets the user view and modify the
 * holder settings of one account. The LoadCommand getter creates the empty collections and Init
 * fills the system node list and the dictionary lists. GetHolderctrlInfo then queries all accounts
 * of the fund account into the stockAccountInfo cache and fetches the client name.
 * GetStockAccountAndSeatNoInfo refilters that cache for the selected market and reloads seats.
 * ShowHolderctrlInfo copies the cached record of the selected account into the detail fields, and
 * ModifyInfo sends those fields back. Every backend call first sets the shared CmdManger.system_no
 * from SystemNode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using HSUCF.WPF.Core;
using HSUCF.WPF.Controls;
using WelneDor.CrdtManage.Sdk;
using WelneDor.CrdtManage.Sdk.Model;
using WelneDor.CrdtManage.Sdk.Request;
using HSUF.Framework.Core.Plugin;
using HSUF.Wpf.Core.Threading;
using WelneDor.Domain.Common;
using WelneDor.Domain.Model;
using WelneDor.Domain;

namespace WelneDor.CrdtManage.ViewModel
{


    public class ModifyStockAccountVM : UfcViewModel
    {
        /// <summary>
        /// Set false by LostFocusCommand and true by GetFocusCommand; GetHolderctrlInfoCommand only
        /// queries while it is true, and it starts true so the first trigger queries.
        /// </summary>
        private bool isFocus = true;
        /// <summary>
        /// Rows from the 851402 query for the current fund account, across all markets; market
        /// changes refilter this list without a new query, and ShowHolderctrlInfo looks up the
        /// selected account in it.
        /// </summary>
        public List<Info_851402> stockAccountInfo = new List<Info_851402>();
        /// <summary>
        /// Recorded on every account selection so that RefreshCommand can select the same account
        /// again after the list has been rebuilt.
        /// </summary>
        public string lastStockAccount = "";
        /// <summary>
        /// Seat number of the selected account's cached record; ModifyInfo sends it when Seat is
        /// null because that seat is not in SeatList.
        /// </summary>
        public string temSeatNo = "";

        public ObservableCollection<UftSystemNode> SystemNodeList
        {
            get { return GetValue(() => SystemNodeList); }
            set { SetValue(() => SystemNodeList, value); }
        }

        public UftSystemNode SystemNode
        {
            get { return GetValue(() => SystemNode); }
            set { SetValue(() => SystemNode, value); }
        }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string ClientName
        {
            get { return GetValue(() => ClientName); }
            set { SetValue(() => ClientName, value); }

        }

        /// <summary>
        /// 资产账号
        /// </summary>
        public string FundAccount
        {
            get { return GetValue(() => FundAccount); }
            set { SetValue(() => FundAccount, value); }

        }

        /// <summary>
        /// 账户类别
        /// </summary>
        public char AccountKind
        {
            get { return GetValue(() => AccountKind); }
            set { SetValue(() => AccountKind, value); }
        }

        /// <summary>
        /// 账户状态
        /// </summary>
        public char HolderStatus
        {
            get { return GetValue(() => HolderStatus); }
            set { SetValue(() => HolderStatus, value); }
        }



        /// <summary>
        /// 证券账号
        /// </summary>
        public ObservableCollection<string> StockAccountList
        {
            get { return GetValue(() => StockAccountList); }
            set { SetValue(() => StockAccountList, value); }
        }

        public string StockAccount
        {
            get { return GetValue(() => StockAccount); }
            set { SetValue(() => StockAccount, value); }
        }


        /// <summary>
        /// 席位列表
        /// </summary>
        public ObservableCollection<seatInfo> SeatList
        {
            get { return GetValue(() => SeatList); }
            set { SetValue(() => SeatList, value); }
        }

        public seatInfo Seat
        {
            get { return GetValue(() => Seat); }
            set { SetValue(() => Seat, value); }
        }

        /// <summary>
        /// 市场列表
        /// </summary>
        public ObservableCollection<UftDictObj> ExchangeTypeList
        {
            get { return GetValue(() => ExchangeTypeList); }
            set { SetValue(() => ExchangeTypeList, value); }
        }

        public UftDictObj ExchangeType
        {
            get { return GetValue(() => ExchangeType); }
            set { SetValue(() => ExchangeType, value); }
        }

        /// <summary>
        /// 登记标志
        /// </summary>
        public ObservableCollection<UftDictObj> RegFlagList
        {
            get { return GetValue(() => RegFlagList); }
            set { SetValue(() => RegFlagList, value); }
        }

        /// <summary>
        /// Raw registration flag of the selected account; ModifyInfo sends it when RegFlag is null
        /// because no RegFlagList entry matched the flag.
        /// </summary>
        public char temRegflag;
        public UftDictObj RegFlag
        {
            get { return GetValue(() => RegFlag); }
            set { SetValue(() => RegFlag, value); }
        }

        /// <summary>
        /// 限制受益类别列表
        /// </summary>
        public ObservableCollection<UftDictObj> HolderRestrictionList
        {
            get { return GetValue(() => HolderRestrictionList); }
            set { SetValue(() => HolderRestrictionList, value); }
        }


        /// <summary>
        /// The selected subset of HolderRestrictionList; ModifyInfo joins the SubEntry codes of its
        /// items into the string it sends.
        /// </summary>
        public ObservableCollection<UftDictObj> HolderRestriction
        {
            get { return GetValue(() => HolderRestriction); }
            set { SetValue(() => HolderRestriction, value); }
        }

        /// <summary>
        /// 受益权限列表
        /// </summary>
        public ObservableCollection<UftDictObj> HolderRightsList
        {
            get { return GetValue(() => HolderRightsList); }
            set { SetValue(() => HolderRightsList, value); }
        }

        /// <summary>
        /// The selected subset of HolderRightsList, filled and sent in the same way as
        /// HolderRestriction.
        /// </summary>
        public ObservableCollection<UftDictObj> HolderRights
        {
            get { return GetValue(() => HolderRights); }
            set { SetValue(() => HolderRights, value); }
        }


        /// <summary>
        /// 初始化加载
        /// </summary>
        public ICommand LoadCommand
        {
            get
            {
                // Each read of this property replaces every collection with a new empty one, so
                // any loaded data is discarded; the other methods call Clear and Add on these
                // lists and need them to exist before a query runs.
                SystemNodeList = new ObservableCollection<UftSystemNode>();
                StockAccountList = new ObservableCollection<string>();
                ExchangeTypeList = new ObservableCollection<UftDictObj>();
                SeatList = new ObservableCollection<seatInfo>();
                RegFlagList = new ObservableCollection<UftDictObj>();
                HolderRestrictionList = new ObservableCollection<UftDictObj>();
                HolderRestriction = new ObservableCollection<UftDictObj>();
                HolderRightsList = new ObservableCollection<UftDictObj>();
                HolderRights = new ObservableCollection<UftDictObj>();
                return new RelayCommand(Init);
            }
        }

        /// <summary>
        /// 失去焦点
        /// </summary>
        public ICommand GetHolderctrlInfoCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Skips the query after the input control has reported lost focus through
                    // LostFocusCommand.
                    if (isFocus)
                    {
                        GetHolderctrlInfo();
                    }
                });
            }
        }

        /// <summary>
        /// 市场变化，刷新证券账号列表
        /// </summary>
        public ICommand ExchangeTypeChangedCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    GetStockAccountAndSeatNoInfo();
                });
            }
        }
        /// <summary>
        /// 证券账号变化
        /// </summary>
        public ICommand StockAccountChangedCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Saved before the details are shown so that a later refresh can restore this
                    // selection.
                    lastStockAccount = StockAccount;
                    ShowHolderctrlInfo();
                });
            }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public ICommand RefreshCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // GetHolderctrlInfo clears StockAccountList. If StockAccount is null
                    // afterwards, the loop selects the remembered account again, provided it is
                    // still in the reloaded list. For example, with lastStockAccount "A1" and a
                    // reloaded list that holds "A1", StockAccount becomes "A1" and its details are
                    // shown; if "A1" is absent, nothing is selected.
                    GetHolderctrlInfo();
                    //如果刷新后，StockAccountList中仍存在lastStockAccount，则重新select
                    if(!string.IsNullOrWhiteSpace(lastStockAccount)&& StockAccount==null)
                    {
                        foreach(string i in StockAccountList)
                        {
                            if (i.Equals(lastStockAccount))
                            {
                                StockAccount = i;
                                ShowHolderctrlInfo();
                                break;
                            }
                        }
                    }
              
                });
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        public ICommand ModifyButtonCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    ModifyInfo();
                });
            }
        }

        /// <summary>
        /// 输入控件鼠标移开事件
        /// </summary>
        public ICommand LostFocusCommand
        {
            get { return new RelayCommand(() => { isFocus = false; }); }
        }

        /// <summary>
        /// 输入控件鼠标获取焦点事件
        /// </summary>
        public ICommand GetFocusCommand
        {
            get { return new RelayCommand(() => { isFocus = true; }); }
        }


        public void Init()
        {
            try
            {
                // Only HsException is caught here, so the dictionary lists below are still loaded
                // after a failed node load.
                SystemNodeList = UftFunc.GetSecuUftSysNode();   // 加载系统集合.
                SystemNode = SystemNodeList[0];       // 加载系统第一个节点选项.
            }
            catch (HsException ex)
            {
                HsMessageBox.Show(ex.Message);
            }
            //市场
            MauftContext.UftDict.GetDictListByName(MauftContext.GetStdfieldResource("@exchange_type"));
            // The SubEntry codes of these dictionary entries are what the other methods compare
            // with the fields of account records and send back in ModifyInfo.
            this.ExchangeTypeList = MauftContext.UftDict.GetDictListByName(MauftContext.GetStdfieldResource("@exchange_type"));
            //登记标志
            this.RegFlagList = MauftContext.UftDict.GetDictListByName(MauftContext.GetStdfieldResource("@regflag"));
            //限制受益类别
            this.HolderRestrictionList = MauftContext.UftDict.GetDictListByName(MauftContext.GetStdfieldResource("@holder_restriction"));
            //受益权限
            this.HolderRightsList = MauftContext.UftDict.GetDictListByName(MauftContext.GetStdfieldResource("@holder_rights"));
        }

        /// <summary>
        /// 获取股东信息
        /// </summary>
        public void GetHolderctrlInfo()
        {
            // Clearing comes first, so every early return below leaves the account list and cache
            // empty and the client name null.
            StockAccountList.Clear();
            stockAccountInfo.Clear();
            ClientName = null;
            if (string.IsNullOrWhiteSpace(FundAccount))
            {
                HsMessageBox.Show("资产账户或客户编号不能为空！");
                return;
            }

            // CmdManger is shared, so system_no is set right before each command to send it to the
            // node that is currently selected.
            UftCrdtContext.CmdManger.system_no = SystemNode.SystemNo;
            var query = UftCrdtContext.CmdManger.Command_851402.ExecuteSync(new Request_851402
            {
                FundAccount = FundAccount
            });
            if (query.IsError)
            {
                HsMessageBox.Show(query.ErrorMessage);
                return;
            }
            if (query.Result.Count <= 0)
            {
                HsMessageBox.Show("查询到的证券账户信息为空，请输入正确的资产账号");
                return;
            }
            // The cache is stored before the market filter; with no market selected the list stays
            // empty until ExchangeTypeChangedCommand filters the cache.
            stockAccountInfo=query.Result;
            if (ExchangeType != null)
            {
                foreach (Info_851402 i in query.Result)
                {
                    // With three returned records, two of them on the selected market, the list
                    // receives those two stock accounts in query order.
                    if (i.exchange_type == ExchangeType.SubEntry)
                    {
                        StockAccountList.Add(i.stock_account);
                    }

                }
            }

            
            // A failure in this second query leaves the account list filled but ClientName null.
            UftCrdtContext.CmdManger.system_no = SystemNode.SystemNo;
            var query2 = UftCrdtContext.CmdManger.Command_851400.ExecuteSync(new Request_851400
            {
                FundAccount = FundAccount,
                MenuId = CurrentPlugin.MenuId
            });
            if (query2.IsError)
            {
                HsMessageBox.Show(query2.ErrorMessage);
                return;
            }
            if (query2.Result == null)
            {
                HsMessageBox.Show("查询到的客户信息为空，请输入正确的资产账号");
                return;
            }
            ClientName = query2.Result.client_name;            

        }


        /// <summary>
        /// 获取股东账号及席位号信息
        /// </summary>
        public void GetStockAccountAndSeatNoInfo()
        {
            if (ExchangeType == null)
            {
                return;
            }

            // The detail fields are reset because the previously shown account may not belong to
            // the newly selected market.
            AccountKind = '\0';
            HolderStatus = '\0';
            RegFlag = null;
            HolderRestriction = null;
            HolderRights = null;
            SeatList.Clear();
            StockAccountList.Clear();
            // Filters the cached rows and does not query again, so the list stays empty unless
            // GetHolderctrlInfo has already succeeded.
            foreach (Info_851402 i in stockAccountInfo)
            {
                if (i.exchange_type == ExchangeType.SubEntry)
                {
                    StockAccountList.Add(i.stock_account);
                }
            }
            // 构造sdk查询对象
            UftCrdtContext.CmdManger.system_no = SystemNode.SystemNo;
            var query = UftCrdtContext.CmdManger.Command_850024.ExecuteSync(new Request_850024
            {           
                RequestNum = 100000,
                Exchangetype = ExchangeType.SubEntry,
            });
            if (query.IsError)
            {
                HsMessageBox.Show(query.ErrorMessage);
                return;
            }
            // With no seat rows, SeatList stays empty and the cleared details are not shown again.
            if (query.Result.Count <= 0)
            {
                return;
            }
            // Keeps rows with seat_prop '7', merges duplicate seat numbers and orders them by
            // string order; rows with seat_no "B", "A", "B" give SeatList "A", "B".
            var seat_list = query.Result.Where(a => a.seat_prop == '7').GroupBy(p => p.seat_no).OrderBy(o => o.Key);
            foreach (var i in seat_list)
            {
                SeatList.Add(new seatInfo(i.Key));
            }
            // Restores the details that were cleared above when an account is still selected, now
            // matched against the new SeatList.
            if (!(string.IsNullOrWhiteSpace(StockAccount)) && !(string.IsNullOrWhiteSpace(FundAccount)))
            {
                ShowHolderctrlInfo();
            }
        }

        /// <summary>
        /// 显示证券账户信息
        /// </summary>
        public void ShowHolderctrlInfo()
        {
            if (string.IsNullOrWhiteSpace(StockAccount))
            {
                return;
            }
            UftCrdtContext.CmdManger.system_no = SystemNode.SystemNo;
            // Takes the first cached record with the same stock_account; the selected account is
            // expected to come from this cache.
            Info_851402 temp = stockAccountInfo.Find(accountInfo => accountInfo.stock_account.Equals(StockAccount));
            AccountKind = temp.holder_kind;
            HolderStatus = temp.holder_status;
            // Seat is null when the record's seat is not in SeatList, for example when seats have
            // not been loaded for this market; temSeatNo keeps the raw value.
            Seat = SeatList.Where(o => o.seat_no == temp.seat_no).FirstOrDefault();
            temSeatNo = temp.seat_no;
            // The flag character is compared as a one-character string with each SubEntry; RegFlag
            // is null when none matches.
            RegFlag=RegFlagList.FirstOrDefault(a => a.SubEntry == temp.regflag.ToString());
            temRegflag = temp.regflag;
            // Every dictionary entry whose SubEntry code is contained in the record's
            // holder_restriction value is selected, in dictionary order.
            var q1 = from m in HolderRestrictionList where temp.holder_restriction.Contains(m.SubEntry) select m;
            HolderRestriction = new ObservableCollection<UftDictObj>(q1);

            var q2 = from m in HolderRightsList where temp.holder_rights.Contains(m.SubEntry) select m;
            HolderRights = new ObservableCollection<UftDictObj>(q2);


        }

        /// <summary>
        /// 修改信息
        /// </summary>
        public void ModifyInfo()
        {

            if (string.IsNullOrWhiteSpace(FundAccount))
            {
                HsMessageBox.Show("资产账号或客户编号不能为空！");
                return;
            }
            if (string.IsNullOrWhiteSpace(StockAccount))
            {
                HsMessageBox.Show("证券账号不能为空");
                return;
            }
            // The codes are joined without a separator in collection order, for example "1" and
            // "3" give "13", and an empty selection gives an empty string; ShowHolderctrlInfo
            // reads them back with Contains.
            string restriction = "";
            foreach (UftDictObj i in HolderRestriction)
            {
                restriction = restriction + i.SubEntry;
            }
            string rights = "";
            foreach (UftDictObj i in HolderRights)
            {
                rights = rights + i.SubEntry;
            }


            // 构造sdk查询对象
            Request_851109 request = new Request_851109();
            request.FundAccount = FundAccount;
            request.ExchangeType = ExchangeType.SubEntry;
            request.StockAccount = StockAccount;
            if(RegFlag != null)
            {
                // Convert.ToChar on a string requires exactly one character, so SubEntry must be a
                // single-character code here.
                request.Regflag = Convert.ToChar(RegFlag.SubEntry);
            }
            else
            {
                request.Regflag = temRegflag;
            }
            request.HolderRestriction = restriction;
            request.HolderRights = rights;
            if (Seat != null)
            {
                request.SeatNo = Seat.seat_no;
            }
            else
            {
                request.SeatNo = temSeatNo;
            }
            UftCrdtContext.CmdManger.system_no = SystemNode.SystemNo;
            var query = UftCrdtContext.CmdManger.Command_851109.ExecuteSync(request);
            // Failure is reported at two levels: IsError for the command call itself, and a
            // nonzero error_no in the returned result together with its error_info text.
            if (query.IsError)
            {
                HsMessageBox.Show(query.ErrorMessage);
                return;
            }
            var modifyInfo = query.Result;
            if (modifyInfo.error_no == 0)
            {
                HsMessageBox.Show("修改成功！");
            }
            else
            {
                HsMessageBox.Show("修改失败！"+"\n" + modifyInfo.error_info);
            }
        }

    }

    /// <summary>
    /// Item type of SeatList; ShowHolderctrlInfo matches Seat by seat_no, and ModifyInfo sends the
    /// seat_no of the selected item.
    /// </summary>
    public class seatInfo
    {
        public seatInfo(String seat_no)
        {
            this.seat_no = seat_no;

        }
        public String seat_no { set; get; }

    }

}
