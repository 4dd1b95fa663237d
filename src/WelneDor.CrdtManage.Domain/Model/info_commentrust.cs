/*
 * Holds one credit entrust row for display and selection, with each value read and written through
 * ViewModelBase's GetValue and SetValue instead of a backing field. The first eighteen properties
 * match Info_851207 in name, type and order, so a row from the 851207 or 851290 query lines up
 * with this shape field for field. IsChecked is the one extra property. info_resetentrust reuses
 * six of these names and types.
 */
using System;
using HSUCF.WPF.Core;
using System.Linq.Expressions;

namespace WelneDor.CrdtManage.Model
{
    /// <summary>
    /// 信用 撤单委托 INFO_COMMENTRUST (info)
    /// </summary>
    public class info_commentrust : ViewModelBase
    {
        /// <summary>
        /// 初始日期
        /// </summary>
        public Int32 init_date
        {
            // The lambda passed to GetValue and SetValue names this same property, and every
            // accessor below follows that pattern, so a copied or renamed property must have both
            // of its lambdas point at itself.
            get { return GetValue<Int32>(() => this.init_date); }
            set { SetValue<Int32>(() => this.init_date, value); }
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
        /// 当前时间
        /// </summary>
        public Int32 curr_time
        {
            // curr_time is an Int32, like report_time and init_date, and nothing here converts it
            // to a date or time type.
            get { return GetValue<Int32>(() => this.curr_time); }
            set { SetValue<Int32>(() => this.curr_time, value); }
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
        /// 证券代码
        /// </summary>
        public String stock_code
        {
            get { return GetValue<String>(() => this.stock_code); }
            set { SetValue<String>(() => this.stock_code, value); }
        }

        /// <summary>
        /// 证券账户
        /// </summary>
        public String stock_account
        {
            get { return GetValue<String>(() => this.stock_account); }
            set { SetValue<String>(() => this.stock_account, value); }
        }

        /// <summary>
        /// 交易所交易单元
        /// </summary>
        public String seat_no
        {
            get { return GetValue<String>(() => this.seat_no); }
            set { SetValue<String>(() => this.seat_no, value); }
        }

        /// <summary>
        /// 委托属性
        /// </summary>
        public String entrust_prop
        {
            get { return GetValue<String>(() => this.entrust_prop); }
            set { SetValue<String>(() => this.entrust_prop, value); }
        }

        /// <summary>
        /// 委托类型
        /// </summary>
        public Char entrust_type
        {
            // entrust_type, entrust_bs and entrust_status each hold one Char code, matching the
            // char members of Info_851207, so values move across without conversion.
            get { return GetValue<Char>(() => this.entrust_type); }
            set { SetValue<Char>(() => this.entrust_type, value); }
        }


        /// <summary>
        /// 买卖标志
        /// </summary>
        public Char entrust_bs
        {
            get { return GetValue<Char>(() => this.entrust_bs); }
            set { SetValue<Char>(() => this.entrust_bs, value); }
        }

        /// <summary>
        /// 委托数量
        /// </summary>
        public Double entrust_amount
        {
            // entrust_amount and entrust_price are Double, as in Info_851207, so the quantity is
            // not held as an integer here.
            get { return GetValue<Double>(() => this.entrust_amount); }
            set { SetValue<Double>(() => this.entrust_amount, value); }
        }

        /// <summary>
        /// 委托状态
        /// </summary>
        public Char entrust_status
        {
            // This has the same Char type as UftEntrustStatus.EntrustStatus, so a row's status can
            // be compared directly with that code to look up its display name.
            get { return GetValue<Char>(() => this.entrust_status); }
            set { SetValue<Char>(() => this.entrust_status, value); }
        }

        /// <summary>
        /// 申报时间
        /// </summary>
        public Int32 report_time
        {
            get { return GetValue<Int32>(() => this.report_time); }
            set { SetValue<Int32>(() => this.report_time, value); }
        }

        /// <summary>
        /// 申报序号
        /// </summary>
        public Int32 record_no
        {
            // record_no is an Int32, the same type as the old_record_no value sent by
            // Request_851207 and Request_851290.
            get { return GetValue<Int32>(() => this.record_no); }
            set { SetValue<Int32>(() => this.record_no, value); }
        }

        /// <summary>
        /// 证券类型
        /// </summary>
        public String stock_type
        {
            get { return GetValue<String>(() => this.stock_type); }
            set { SetValue<String>(() => this.stock_type, value); }
        }

        /// <summary>
        /// 委托价格
        /// </summary>
        public Double entrust_price
        {
            get { return GetValue<Double>(() => this.entrust_price); }
            set { SetValue<Double>(() => this.entrust_price, value); }
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public Boolean IsChecked
        {
            // This has no counterpart in Info_851207, and it is the one property here that a query
            // row does not supply.
            get { return GetValue<Boolean>(() => this.IsChecked); }
            set { SetValue<Boolean>(() => this.IsChecked, value); }
        }
    }


}
