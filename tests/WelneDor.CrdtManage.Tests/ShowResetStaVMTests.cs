/*
 * Tests ShowResetStaVM.ResetEntrustSta against back-office data loaded per test: each test loads
 * node rows plus the Entrusts rows, picks a system_no, then compares the error_info texts of each
 * reset request. Statuses written by one reset persist within a load, so later calls see them.
 */
using System.Linq;
using WelneDor.CrdtManage.Model;
using WelneDor.CrdtManage.ViewModel;
using Xunit;

namespace WelneDor.CrdtManage.Tests
{
    public class ShowResetStaVMTests
    {
        /// <summary>
        /// Entrust 3 starts in status 2 rather than the old status 1, and the cbpentrust row shares
        /// entrust_no 1 with an entrust row, so the platform type decides which table changes.
        /// </summary>
        private const string Entrusts = "<entrust init_date='20261210' entrust_no='1' fund_account='F1' exchange_type='1' entrust_status='1'/>"
            + "<entrust init_date='20261210' entrust_no='2' fund_account='F1' exchange_type='1' entrust_status='1'/>"
            + "<entrust init_date='20261210' entrust_no='3' fund_account='F1' exchange_type='1' entrust_status='2'/>"
            + "<cbpentrust init_date='20261210' entrust_no='1' fund_account='F1' exchange_type='1' entrust_status='1'/>";

        /// <summary>
        /// 如 EntrustStaResetVM.ResetEntrust 所填
        /// </summary>
        private static info_resetsenddata SendData(char platType, params int[] entrustNos)
        {
            var data = new info_resetsenddata { en_plat_type = platType, old_entrust_status = '1', entrust_status = '0', en_exchange_type = "1" };
            foreach (int entrustNo in entrustNos)
            {
                data.ResetEntrustList.Add(new info_resetentrust { entrust_no = entrustNo, fund_account = "F1", exchange_type = "1", branch_no = 8, stock_account = "A1", init_date = 20261210 });
            }
            return data;
        }

        private static string[] Reset(info_resetsenddata data)
        {
            var vm = new ShowResetStaVM();
            vm.ResetEntrustSta(data);
            // A new view model per call keeps each call's messages separate.
            return vm.ResetStaErrorList.Select(e => e.error_info).ToArray();
        }

        [Fact]
        public void BiddingResetsTheEntrustsInTheOldStatusOnly()
        {
            var output = BackOffice.Load(BackOffice.Nodes + Entrusts);
            UftCrdtContext.CmdManger.system_no = 2;

            Assert.Equal(new[] { "委托[1]已复位为[0]", "委托[2]已复位为[0]", "委托[3]状态为[2]，不是原状态[1]" }, Reset(SendData('0', 1, 2, 3)));
            // The previous call already set entrusts 1 and 2 to status 0, so the same request is
            // now refused.
            Assert.Equal(new[] { "委托[1]状态为[0]，不是原状态[1]", "委托[2]状态为[0]，不是原状态[1]" }, Reset(SendData('0', 1, 2)));
            Assert.Equal(new[] { "委托[9]不存在" }, Reset(SendData('0', 9)));
            Assert.Equal("", output.ToString());
        }

        [Fact]
        public void ComprehensiveResetsCbpentrustOnly()
        {
            BackOffice.Load(BackOffice.Nodes + Entrusts);
            UftCrdtContext.CmdManger.system_no = 2;

            Assert.Equal(new[] { "委托[1]已复位为[0]" }, Reset(SendData('1', 1)));
            // Platform type 1 changed the cbpentrust row, while the entrust row with the same
            // number kept status 1.
            Assert.Equal("0", BackOffice.Server.Table("cbpentrust")[0]["entrust_status"]);
            Assert.Equal("1", BackOffice.Server.Table("entrust")[0]["entrust_status"]);
        }

        [Fact]
        public void RefusedResetShowsTheBackOfficeText()
        {
            var output = BackOffice.Load(BackOffice.Nodes + Entrusts);
            // With node 9 the request gives no per-entrust messages, and the refusal text appears
            // only in the captured output.
            UftCrdtContext.CmdManger.system_no = 9;

            Assert.Empty(Reset(SendData('0', 1)));
            Assert.Equal(BackOffice.Lines("系统节点[9]不存在"), output.ToString());
        }
    }
}
