/*
 * Gathers the settings and entrust list for a re-report run. The three Char values and the string
 * are plain public fields, and only ResetEntrustList goes through ViewModelBase.
 */
using System;
using System.Collections.Generic;
using HSUF.Framework;

namespace WelneDor.CrdtManage.Model
{
    public class info_resetsenddata : HSUCF.WPF.Core.ViewModelBase
    {
        public info_resetsenddata()
        {
            // The defaults are "0", '0' and 'a'. entrust_status is left at '\0', and the list
            // starts empty rather than null.
            en_exchange_type = "0";
            en_plat_type = '0';
            ResetEntrustList = new List<info_resetentrust>();
            old_entrust_status = 'a';
        }

        public String en_exchange_type;
        public Char en_plat_type;
        public Char entrust_status;
        public Char old_entrust_status;


        /// <summary>
        /// 委托记录
        /// </summary>
        public List<info_resetentrust> ResetEntrustList
        {
            get { return GetValue<List<info_resetentrust>>(() => this.ResetEntrustList); }
            set { SetValue<List<info_resetentrust>>(() => this.ResetEntrustList, value); }
        }

    }
}
