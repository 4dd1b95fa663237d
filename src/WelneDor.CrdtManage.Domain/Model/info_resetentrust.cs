/*
 * Carries the six identifying fields of one entrust to be re-reported, each read and written
 * through ViewModelBase's GetValue and SetValue. All six names and types also appear in
 * info_commentrust and Info_851207, so those rows can fill this one field for field.
 */
using System;
using HSUCF.WPF.Core;

namespace WelneDor.CrdtManage.Model
{
    /// <summary>
    /// 信用 重报结果 (info)
    /// </summary>
    public class info_resetentrust : HSUCF.WPF.Core.ViewModelBase
    {
        /// <summary>
        /// The empty constructor sets nothing, so each property holds whatever the base class
        /// returns before its first set.
        /// </summary>
        public info_resetentrust()
        {

        }

        /// <summary>
        /// 委托号
        /// </summary>
        public Int32 entrust_no
        {
            get { return GetValue<Int32>(() => this.entrust_no); }
            set { SetValue<Int32>(() => this.entrust_no, value); }
        }


        /// <summary>
        /// 资金账号
        /// </summary>
        public String fund_account
        {
            get { return GetValue<String>(() => this.fund_account); }
            set { SetValue<String>(() => this.fund_account, value); }
        }

        /// <summary>
        /// 交易市场
        /// </summary>
        public String exchange_type
        {
            get { return GetValue<String>(() => this.exchange_type); }
            set { SetValue<String>(() => this.exchange_type, value); }
        }

        /// <summary>
        /// 营业部
        /// </summary>
        public Int32 branch_no
        {
            get { return GetValue<Int32>(() => this.branch_no); }
            set { SetValue<Int32>(() => this.branch_no, value); }
        }

        /// <summary>
        /// 证券帐号
        /// </summary>
        public String stock_account
        {
            get { return GetValue<String>(() => this.stock_account); }
            set { SetValue<String>(() => this.stock_account, value); }
        }

        /// <summary>
        /// 初始日期
        /// </summary>
        public Int32 init_date
        {
            // init_date is an Int32, matching init_date in info_commentrust and Info_851207, so it
            // can be copied across without conversion.
            get { return GetValue<Int32>(() => this.init_date); }
            set { SetValue<Int32>(() => this.init_date, value); }
        }


    }


}
