/*
 * Runs EntrustStaResetVM through its commands against entrust rows loaded into the shared server,
 * then checks the load defaults, query results, paging, ticking, time-range clamping and the
 * messages written to output. Each test loads its own tables, and most then run LoadedCommand
 * before querying.
 */
using System;
using System.Linq;
using WelneDor.CrdtManage.ViewModel;
using Xunit;

namespace WelneDor.CrdtManage.Tests
{
    public class EntrustStaResetVMTests
    {
        /// <summary>
        /// With status 1, exchange 1, curr_time 93000 and record_no 0 left at their defaults, the
        /// row is one the default query returns.
        /// </summary>
        private static string Entrust(string table, int entrustNo, char status = '1', string exchange = "1", int currTime = 93000, int recordNo = 0)
        {
            return string.Format("<{0} init_date='20261210' entrust_no='{1}' fund_account='F1' exchange_type='{2}' entrust_status='{3}' curr_time='{4}' record_no='{5}' entrust_amount='100.5'/>",
                table, entrustNo, exchange, status, currTime, recordNo);
        }

        private static EntrustStaResetVM Loaded()
        {
            var vm = new EntrustStaResetVM();
            vm.LoadedCommand.Execute(null);
            return vm;
        }

        private static int[] Query(EntrustStaResetVM vm)
        {
            vm.QueryEntrustCommand.Execute(null);
            return vm.ShowEntrust.Select(e => e.entrust_no).ToArray();
        }

        [Fact]
        public void LoadPicksFirstCreditNodeAndExchangeOne()
        {
            var output = BackOffice.Load(BackOffice.Nodes);
            var vm = new EntrustStaResetVM();
            vm.LoadedCommand.Execute(null);

            // Nodes 2 and 3 are both crdt, so the expected 2 shows the first credit node is taken.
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

            // The HsException text reaches output as one line, yet the exchange selection is still
            // made, so loading continues past the failed node lookup.
            Assert.Null(vm.SystemNode);
            Assert.Equal(BackOffice.Lines("未找到系统节点[crdt]"), output.ToString());
            Assert.Equal("1", vm.EnExchangeType.SubEntry);
        }

        [Fact]
        public void QueryListsTheMatchingEntrustsOfThePlatform()
        {
            var output = BackOffice.Load(BackOffice.Nodes + Entrust("entrust", 1) + Entrust("entrust", 2, status: '2') + Entrust("entrust", 3, exchange: "2")
                + Entrust("entrust", 4, currTime: 80000) + Entrust("entrust", 5, recordNo: 5) + Entrust("entrust", 6, currTime: 100000)
                + Entrust("entrust", 8, status: '2', exchange: "2", recordNo: -1) + Entrust("cbpentrust", 7));
            var vm = Loaded();
            vm.BeginTime = DateTime.Today.AddHours(9);
            vm.EndTime = DateTime.Today.AddHours(10);

            // With a range of 09:00 to 10:00, row 6 at 100000 stays and row 4 at 80000 drops,
            // because the server's curr_time bounds are inclusive. Row 2 fails on status, row 3 on
            // exchange and row 5 on record_no, and row 7 sits in cbpentrust.
            Assert.Equal(new[] { 1, 6 }, Query(vm));
            Assert.Equal(2, vm.RecordCount);
            Assert.Equal(100.5, vm.ShowEntrust[0].entrust_amount);
            vm.PlatType = vm.PlatTypeList[1];
            // Only cbpentrust holds row 7, so the second platform type queries that table.
            Assert.Equal(new[] { 7 }, Query(vm));
            vm.PlatType = vm.PlatTypeList[0];
            vm.OldEntrustStatus = vm.OldEntrustStatusList[2];
            vm.EnExchangeType = vm.ExchangeTypeList[1];
            Assert.Equal(new[] { 8 }, Query(vm));
            Assert.Equal("", output.ToString());
        }

        [Fact]
        public void PagesAndTicksTheEntrusts()
        {
            BackOffice.Load(BackOffice.Nodes + string.Concat(Enumerable.Range(1, 25).Select(no => Entrust("entrust", no))));
            var vm = Loaded();

            // The 25 matching rows give a first page of 20 while RecordCount counts all 25, and
            // page 2 then shows rows 21 to 25.
            Assert.Equal(Enumerable.Range(1, 20), Query(vm));
            Assert.Equal(25, vm.RecordCount);
            vm.CurrIndex = 2;
            vm.PageIndexChangeCommand.Execute(null);
            Assert.Equal(Enumerable.Range(21, 5), vm.ShowEntrust.Select(e => e.entrust_no));
            vm.CheckALLCommand.Execute(true);
            Assert.All(vm.CommEntrust, e => Assert.True(e.IsChecked));
            Assert.All(vm.ShowEntrust, e => Assert.True(e.IsChecked));
        }

        [Fact]
        public void WarnsAndKeepsTheTimeRangeOrdered()
        {
            var output = BackOffice.Load(BackOffice.Nodes + Entrust("entrust", 1, status: '2'));
            var vm = Loaded();
            Assert.Empty(Query(vm));

            vm.BeginTime = vm.EndTime;
            Assert.Empty(Query(vm));
            vm.BeginTime = vm.EndTime.AddHours(1);
            vm.BeginValueChangedCommand.Execute(null);
            Assert.Equal(vm.EndTime, vm.BeginTime);
            vm.EndTime = vm.BeginTime.AddHours(-1);
            vm.EndValueChangedCommand.Execute(null);
            Assert.Equal(vm.BeginTime, vm.EndTime);

            vm.NewEntrustStatus = vm.NewEntrustStatusList[0];
            vm.NewEntrustStaChangedCommand.Execute(null);
            vm.NewEntrustStaChangedCommand.Execute(null);
            // Five actions print three lines: the first query finds no status 1 row, the second
            // refuses equal times, neither clamp prints anything, and the note on new status 0
            // appears once though its command runs twice.
            Assert.Equal(BackOffice.Lines("当前无待处理委托", "开始时间大于等于结束时间", "当委托状态修改为0时,不会将此委托添加至补漏队列"), output.ToString());
        }
    }
}
