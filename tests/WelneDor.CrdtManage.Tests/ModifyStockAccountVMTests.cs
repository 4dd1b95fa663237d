/*
 * Runs ModifyStockAccountVM through lookup, account selection and modification against holder,
 * client, seat and dictionary rows in the shared server, checking the fields shown and the
 * messages written. Looked loads the panel, looks up a fund account and selects exchange 1, and
 * Pick then chooses a stock account.
 */
using System.Collections.ObjectModel;
using System.Linq;
using WelneDor.CrdtManage.ViewModel;
using WelneDor.Domain.Model;
using Xunit;

namespace WelneDor.CrdtManage.Tests
{
    public class ModifyStockAccountVMTests
    {
        /// <summary>
        /// F1 holds A1 on exchange 1 and B1 on exchange 2. The exchange 1 seats carry S1 twice, on
        /// branches 8 and 9, and S0 alone has seat_prop 1.
        /// </summary>
        private const string Data = BackOffice.Nodes
            + "<dict dict_name='regflag' sub_entry='0'/><dict dict_name='regflag' sub_entry='1'/>"
            + "<dict dict_name='holder_restriction' sub_entry='a'/><dict dict_name='holder_restriction' sub_entry='b'/>"
            + "<dict dict_name='holder_rights' sub_entry='x'/><dict dict_name='holder_rights' sub_entry='y'/><dict dict_name='holder_rights' sub_entry='z'/>"
            + "<holder fund_account='F1' stock_account='A1' exchange_type='1' holder_kind='0' holder_status='2' seat_no='S1' regflag='1' holder_rights='xz' holder_restriction='a'/>"
            + "<holder fund_account='F1' stock_account='B1' exchange_type='2' holder_kind='1' holder_status='0' seat_no='T1' regflag='0' holder_rights='' holder_restriction=''/>"
            + "<client fund_account='F1' client_name='张三'/><client fund_account='F2' client_name='李四'/>"
            + "<seat exchange_type='1' seat_no='S2' seat_prop='7'/><seat exchange_type='1' seat_no='S1' seat_prop='7' branch_no='8'/>"
            + "<seat exchange_type='1' seat_no='S1' seat_prop='7' branch_no='9'/><seat exchange_type='1' seat_no='S0' seat_prop='1'/>"
            + "<seat exchange_type='2' seat_no='T1' seat_prop='7'/>";

        /// <summary>
        /// 载入面板，输入资产账号，选第一个市场
        /// </summary>
        private static ModifyStockAccountVM Looked(string fundAccount)
        {
            var vm = new ModifyStockAccountVM();
            vm.LoadCommand.Execute(null);
            vm.FundAccount = fundAccount;
            vm.GetHolderctrlInfoCommand.Execute(null);
            vm.ExchangeType = vm.ExchangeTypeList[0];
            vm.ExchangeTypeChangedCommand.Execute(null);
            return vm;
        }

        private static void Pick(ModifyStockAccountVM vm, string stockAccount)
        {
            vm.StockAccount = stockAccount;
            vm.StockAccountChangedCommand.Execute(null);
        }

        private static string Entries(ObservableCollection<UftDictObj> list)
        {
            return string.Concat(list.Select(d => d.SubEntry));
        }

        [Fact]
        public void LooksUpShowsAndModifiesAnAccount()
        {
            var output = BackOffice.Load(Data);
            var vm = Looked("F1");

            // Only A1 is listed because exchange 1 is selected. The seat list leaves out S0, shows
            // S1 once and puts it before S2, unlike the order of the rows.
            Assert.Equal(new[] { "A1" }, vm.StockAccountList);
            Assert.Equal("张三", vm.ClientName);
            Assert.Equal(new[] { "S1", "S2" }, vm.SeatList.Select(s => s.seat_no));

            Pick(vm, "A1");
            Assert.Equal('0', vm.AccountKind);
            Assert.Equal('2', vm.HolderStatus);
            Assert.Equal("S1", vm.Seat.seat_no);
            Assert.Equal("1", vm.RegFlag.SubEntry);
            Assert.Equal("a", Entries(vm.HolderRestriction));
            // The holder_rights value xz comes back as the dictionary entries x and z.
            Assert.Equal("xz", Entries(vm.HolderRights));

            vm.RegFlag = vm.RegFlagList[0];
            vm.Seat = vm.SeatList[1];
            vm.HolderRestriction = new ObservableCollection<UftDictObj>(vm.HolderRestrictionList);
            vm.HolderRights = new ObservableCollection<UftDictObj> { vm.HolderRightsList[1] };
            vm.ModifyButtonCommand.Execute(null);
            vm.RefreshCommand.Execute(null);
            Pick(vm, vm.StockAccountList[0]);

            // ModifyHolder wrote regflag, seat_no, holder_rights and holder_restriction into the
            // in-memory holder row, so after Refresh the re-read account shows 0, S2, ab and y.
            Assert.Equal("0", vm.RegFlag.SubEntry);
            Assert.Equal("S2", vm.Seat.seat_no);
            Assert.Equal("ab", Entries(vm.HolderRestriction));
            Assert.Equal("y", Entries(vm.HolderRights));
            Assert.Equal(BackOffice.Lines("修改成功！"), output.ToString());
        }

        [Fact]
        public void ForgetsThePreviousClientWhenTheLookupFindsNothing()
        {
            var output = BackOffice.Load(Data);
            var vm = Looked("F1");
            vm.FundAccount = "F3";
            vm.GetHolderctrlInfoCommand.Execute(null);
            vm.ExchangeTypeChangedCommand.Execute(null);

            Assert.Empty(vm.StockAccountList);
            // ClientName is null rather than the name found for F1, so a failed lookup clears the
            // earlier client.
            Assert.Null(vm.ClientName);
            Assert.Equal(BackOffice.Lines("查询到的证券账户信息为空，请输入正确的资产账号"), output.ToString());
        }

        [Fact]
        public void RefusesEmptyFieldsAndShowsTheBackOfficeRefusal()
        {
            var output = BackOffice.Load(Data);
            var vm = Looked("");
            vm.FundAccount = "F1";
            vm.ModifyButtonCommand.Execute(null);

            vm.GetHolderctrlInfoCommand.Execute(null);
            Pick(vm, "A1");
            vm.FundAccount = "F2";
            vm.ModifyButtonCommand.Execute(null);

            // The first two lines are the empty-field refusals. The last two come from the F2
            // modify: the server finds no holder with fund account F2 and stock account A1, and
            // its error text follows the failure message.
            Assert.Equal(BackOffice.Lines("资产账户或客户编号不能为空！", "证券账号不能为空", "修改失败！", "证券账户[A1]不存在"), output.ToString());
        }
    }
}
