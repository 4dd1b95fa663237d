// 替身：UFT 信用后台。内存中的表读自 XML（一个元素一行，其属性为字段）：sysnode、dict、entrust（竞价）、
// cbpentrust（综合）、holder、client、seat。应答由表和请求算出，更新改动表；不认识的系统节点与功能号被拒绝。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using HSUCF.Communication;

namespace Uft
{
    public class UftServer
    {
        private Dictionary<string, List<Dictionary<string, string>>> tables = new Dictionary<string, List<Dictionary<string, string>>>();

        /// <summary>
        /// 从 XML 文本重新载入全部表
        /// </summary>
        public void Load(string xml)
        {
            tables = XDocument.Parse(xml).Root.Elements()
                .GroupBy(element => element.Name.LocalName)
                .ToDictionary(group => group.Key, group => group
                    .Select(element => element.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value))
                    .ToList());
        }

        public List<Dictionary<string, string>> Table(string name)
        {
            List<Dictionary<string, string>> table;
            return tables.TryGetValue(name, out table) ? table : new List<Dictionary<string, string>>();
        }

        /// <summary>
        /// 处理一个请求，返回应答的字节；拒绝时返回 null，errorInfo 说明原因
        /// </summary>
        public byte[] Call(int functionNo, int systemNo, byte[] request, out string errorInfo)
        {
            errorInfo = null;
            if (!Table("sysnode").Any(row => Field(row, "system_no") == systemNo.ToString()))
            {
                errorInfo = "系统节点[" + systemNo + "]不存在";
                return null;
            }
            var req = new T2UnPacker(request);
            IEnumerable<Dictionary<string, string>> answer;
            switch (functionNo)
            {
                case 851207:
                    answer = QueryEntrust("entrust", req);
                    break;
                case 851290:
                    answer = QueryEntrust("cbpentrust", req);
                    break;
                case 852101:
                    answer = ResetEntrust("entrust", req);
                    break;
                case 853179:
                    answer = ResetEntrust("cbpentrust", req);
                    break;
                case 851402:
                    answer = Limit(Table("holder").Where(row => Field(row, "fund_account") == req.GetStr("fund_account")), req);
                    break;
                case 851400:
                    answer = Table("client").Where(row => Field(row, "fund_account") == req.GetStr("fund_account"));
                    break;
                case 850024:
                    answer = QuerySeat(req);
                    break;
                case 851109:
                    answer = ModifyHolder(req);
                    break;
                default:
                    errorInfo = "功能号[" + functionNo + "]不存在";
                    return null;
            }
            return Pack(answer);
        }

        /// <summary>
        /// 状态在 en_entrust_status 中、市场在 en_exchange_type（逗号分隔）中、curr_time 在 begin_time 至 end_time 内、
        /// record_no 等于 old_record_no 的委托
        /// </summary>
        private IEnumerable<Dictionary<string, string>> QueryEntrust(string table, T2UnPacker req)
        {
            string statuses = req.GetStr("en_entrust_status");
            string[] exchanges = req.GetStr("en_exchange_type").Split(',');
            return Limit(Table(table).Where(row => Field(row, "entrust_status").Length == 1 && statuses.Contains(Field(row, "entrust_status"))
                && exchanges.Contains(Field(row, "exchange_type"))
                && Int(row, "curr_time") >= req.GetInt("begin_time") && Int(row, "curr_time") <= req.GetInt("end_time")
                && Int(row, "record_no") == req.GetInt("old_record_no")), req);
        }

        /// <summary>
        /// request_num 大于 0 时至多这么多行
        /// </summary>
        private static IEnumerable<Dictionary<string, string>> Limit(IEnumerable<Dictionary<string, string>> rows, T2UnPacker req)
        {
            int requestNum = req.GetInt("request_num");
            return requestNum > 0 ? rows.Take(requestNum) : rows;
        }

        /// <summary>
        /// busi_data 的每一行：同 init_date、entrust_no、fund_account、exchange_type 的委托若在原状态，改为新状态；每行应答一行结果
        /// </summary>
        private List<Dictionary<string, string>> ResetEntrust(string table, T2UnPacker req)
        {
            string status = req.GetStr("entrust_status");
            string oldStatus = req.GetStr("old_entrust_status");
            var busiData = new T2UnPacker(req.GetRaw("busi_data"));
            var answer = new List<Dictionary<string, string>>();
            for (int i = 0; i < busiData.RowCount; i++, busiData.Next())
            {
                var entrust = Find(Table(table), busiData, "init_date", "entrust_no", "fund_account", "exchange_type");
                string name = "委托[" + busiData.GetStr("entrust_no") + "]";
                if (entrust == null)
                {
                    answer.Add(Answer(1, name + "不存在"));
                }
                else if (Field(entrust, "entrust_status") != oldStatus)
                {
                    answer.Add(Answer(2, name + "状态为[" + Field(entrust, "entrust_status") + "]，不是原状态[" + oldStatus + "]"));
                }
                else
                {
                    entrust["entrust_status"] = status;
                    answer.Add(Answer(0, name + "已复位为[" + status + "]"));
                }
            }
            return answer;
        }

        /// <summary>
        /// exchange_type 的席位，给出 seat_no、branch_no 时再按其筛选
        /// </summary>
        private IEnumerable<Dictionary<string, string>> QuerySeat(T2UnPacker req)
        {
            string seatNo = req.GetStr("seat_no");
            int branchNo = req.GetInt("branch_no");
            return Table("seat").Where(row => Field(row, "exchange_type") == req.GetStr("exchange_type")
                && (seatNo.Length == 0 || Field(row, "seat_no") == seatNo)
                && (branchNo == 0 || Int(row, "branch_no") == branchNo));
        }

        /// <summary>
        /// 改证券账户的登记标志、席位、受益权限与限制受益类别
        /// </summary>
        private List<Dictionary<string, string>> ModifyHolder(T2UnPacker req)
        {
            var holder = Find(Table("holder"), req, "fund_account", "stock_account", "exchange_type");
            if (holder == null)
            {
                return new List<Dictionary<string, string>> { Answer(1, "证券账户[" + req.GetStr("stock_account") + "]不存在") };
            }
            foreach (string name in new[] { "regflag", "seat_no", "holder_rights", "holder_restriction" })
            {
                holder[name] = req.GetStr(name);
            }
            return new List<Dictionary<string, string>> { Answer(0, "") };
        }

        /// <summary>
        /// 表中各 key 字段都与请求当前行相同的第一行
        /// </summary>
        private static Dictionary<string, string> Find(List<Dictionary<string, string>> table, T2UnPacker req, params string[] keys)
        {
            return table.FirstOrDefault(row => keys.All(key => Field(row, key) == req.GetStr(key)));
        }

        private static Dictionary<string, string> Answer(int errorNo, string errorInfo)
        {
            return new Dictionary<string, string> { { "error_no", errorNo.ToString() }, { "error_info", errorInfo } };
        }

        private static string Field(Dictionary<string, string> row, string name)
        {
            string value;
            return row.TryGetValue(name, out value) ? value : "";
        }

        private static int Int(Dictionary<string, string> row, string name)
        {
            string value = Field(row, name);
            return value.Length == 0 ? 0 : int.Parse(value);
        }

        /// <summary>
        /// 各行都带齐所有行出现过的字段，使同名字段总是开始新的一行
        /// </summary>
        private static byte[] Pack(IEnumerable<Dictionary<string, string>> rows)
        {
            var list = rows.ToList();
            var names = list.SelectMany(row => row.Keys).Distinct().ToList();
            var packer = new T2Packer();
            foreach (var row in list)
            {
                foreach (var name in names)
                {
                    packer.AddField(name, 'S', Field(row, name));
                }
            }
            return packer.PackerBuffer;
        }
    }
}
