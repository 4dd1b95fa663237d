/*
 * View model for the reset result window: ResetEntrustSta packs the entrusts to reset, sends them
 * with one of two commands chosen by platform type, and GetResetResult turns the reply into the
 * bound ResetStaErrorList. The list is replaced with an empty collection first, so a failed or
 * unsent request leaves an empty grid rather than old rows.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using HSUCF.Communication;
using HSUCF.WPF.Controls;
using HSUF.Framework.Core.Plugin;
using HSUF.Wpf.Core.Threading;
using WelneDor.CrdtManage.Model;
using WelneDor.CrdtManage.Sdk.Model;
using WelneDor.CrdtManage.Sdk.Request;
using WelneDor.Domain.Common;

namespace WelneDor.CrdtManage.ViewModel
{
    /// <summary>
    /// 委托状态复位结果窗口
    /// </summary>
    public class ShowResetStaVM : UfcViewModel
    {
        /// <summary>
        /// var_model:复位结果列表
        /// </summary>
        public ObservableCollection<info_resetstaerror> ResetStaErrorList
        {
            get { return GetValue(() => ResetStaErrorList); }
            set { SetValue(() => ResetStaErrorList, value); }
        }

        /// <summary>
        /// 发送要复位的委托（竞价 852101，综合 853179），显示每笔委托的结果
        /// </summary>
        /// <param name="resetSendData"></param>
        public void ResetEntrustSta(info_resetsenddata resetSendData)
        {
            this.ResetStaErrorList = new ObservableCollection<info_resetstaerror>();
            //一笔委托一行
            IT2Packer busiData = new T2Packer();
            // Each entrust adds the same six fields in the same order; an empty ResetEntrustList
            // sends a packer with no fields.
            foreach (var item in resetSendData.ResetEntrustList)
            {
                busiData.AddField("entrust_no", 'I', item.entrust_no);
                busiData.AddField("fund_account", 'S', item.fund_account);
                busiData.AddField("exchange_type", 'S', item.exchange_type);
                busiData.AddField("branch_no", 'I', item.branch_no);
                busiData.AddField("stock_account", 'S', item.stock_account);
                busiData.AddField("init_date", 'I', item.init_date);
            }
            // Only '0' and '1' send anything; any other platform type leaves the empty list and
            // shows no message.
            switch (resetSendData.en_plat_type)
            {
                case '0':
                    // Both the new and the old status go with the packed entrusts.
                    UftCrdtContext.CmdManger.Command_852101.ExecuteSync(new Request_852101
                    {
                        busi_data = busiData,
                        entrust_status = resetSendData.entrust_status,
                        old_entrust_status = resetSendData.old_entrust_status
                    }, GetResetResult);
                    break;
                case '1':
                    UftCrdtContext.CmdManger.Command_853179.ExecuteSync(new Request_853179
                    {
                        BusiData = busiData,
                        EntrustStatus = resetSendData.entrust_status,
                        OldEntrustStatus = resetSendData.old_entrust_status
                    }, GetResetResult);
                    break;
            }
        }

        /// <summary>
        /// 填充复位结果
        /// </summary>
        /// <param name="wr"></param>
        private void GetResetResult(IWorkResult<List<Info_852101>> wr)
        {
            // On error the message box is shown and the empty list set at the start stays in
            // place.
            if (wr.IsError)
            {
                HsMessageBox.Show(wr.ErrorMessage);
                return;
            }
            // Both commands report through this handler, so the reply of either is read as
            // Info_852101 rows and mapped to info_resetstaerror for display.
            ResetStaErrorList = UftUtility.SdkModel2ViewModel<Info_852101, info_resetstaerror>(wr.Result);
        }
    }
}
