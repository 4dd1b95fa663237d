/*
 * Holds an error number, message and location in plain auto-properties, using the same three names
 * as Info_851109.
 */
using System;
using HSUCF.WPF.Core;
using System.Linq.Expressions;


namespace WelneDor.CrdtManage.Model
{
    public class info_resetstaerror:ViewModelBase
    {
        /// <summary>
        /// 返回错误信息
        /// </summary>
        public String error_info
        {
            get;
            set;
        }

        public String error_pathinfo
        {
            get; set;
        }

        public int error_no { get; set; }

    }
}
