/*
 * Pairs a one-character entrust status code with its display name; the constructor sets both, and
 * both stay publicly settable afterwards.
 */
using System;

namespace WelneDor.CrdtManage.Model
{
    /// <summary>
    /// 委托状态枚举
    /// </summary>
    public class UftEntrustStatus : HSUCF.WPF.Core.ViewModelBase
    {
        /// <summary>
        /// Both arguments are stored as given, with no checks, so a null name is kept as null.
        /// </summary>
        public UftEntrustStatus(Char _EntrustStatus, String _EntrustStatusName)
        {
            this.EntrustStatus = _EntrustStatus;
            this.EntrustStatusName = _EntrustStatusName;
        }

        /// <summary>
        /// 委托状态
        /// </summary>
        public Char EntrustStatus { get; set; }

        /// <summary>
        /// 委托状态名称
        /// </summary>
        public String EntrustStatusName { get; set; }
    }
}
