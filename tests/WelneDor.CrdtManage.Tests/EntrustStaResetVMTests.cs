using System.Linq;
using WelneDor.CrdtManage.ViewModel;
using Xunit;

namespace WelneDor.CrdtManage.Tests
{
    public class EntrustStaResetVMTests
    {
        [Fact]
        public void LoadPicksFirstCreditNodeAndExchangeOne()
        {
            var output = BackOffice.Load(BackOffice.Nodes);
            var vm = new EntrustStaResetVM();
            vm.LoadedCommand.Execute(null);

            Assert.Equal(2, vm.SystemNode.SystemNo);
            Assert.Equal(new[] { "1", "2" }, vm.ExchangeTypeList.Select(e => e.SubEntry));
            Assert.Equal("1", vm.EnExchangeType.SubEntry);
            Assert.Equal("01", string.Concat(vm.PlatTypeList.Select(p => p.PlatType)));
            Assert.Equal('0', vm.PlatType.PlatType);
            Assert.Equal("0123", string.Concat(vm.OldEntrustStatusList.Select(s => s.EntrustStatus)));
            Assert.Equal("01", string.Concat(vm.NewEntrustStatusList.Select(s => s.EntrustStatus)));
            Assert.Equal('1', vm.OldEntrustStatus.EntrustStatus);
            Assert.Equal('1', vm.NewEntrustStatus.EntrustStatus);
            Assert.Equal("", output.ToString());
        }

        [Fact]
        public void LoadWithoutCreditNodeShowsTheError()
        {
            var output = BackOffice.Load("<sysnode system_no='1' type='secu'/><dict dict_name='exchange_type' sub_entry='1'/>");
            var vm = new EntrustStaResetVM();
            vm.LoadedCommand.Execute(null);

            Assert.Null(vm.SystemNode);
            Assert.Equal(BackOffice.Lines("未找到系统节点[crdt]"), output.ToString());
            Assert.Equal("1", vm.EnExchangeType.SubEntry);
        }
    }
}
