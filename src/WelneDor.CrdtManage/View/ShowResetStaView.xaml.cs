/*
 * Result window that creates its own ShowResetStaVM, sets it as DataContext and starts the reset
 * at once; the parameter must be an info_resetsenddata or the cast throws.
 */
using System.Windows.Controls;
using WelneDor.CrdtManage.Model;
using WelneDor.CrdtManage.ViewModel;

namespace WelneDor.CrdtManage.View
{
    /// <summary>
    /// 委托状态复位结果窗口
    /// </summary>
    public partial class ShowResetStaView : UserControl
    {
        public ShowResetStaView(object param)
        {
            InitializeComponent();
            var vm = new ShowResetStaVM();
            this.DataContext = vm;
            vm.ResetEntrustSta((info_resetsenddata)param);
        }
    }
}
