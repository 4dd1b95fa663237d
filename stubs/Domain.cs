// 替身：宿主 MauftDesktop 的公共领域（WelneDor.Domain）。系统节点与数据字典读自 UFT 后台替身的 sysnode、dict 表。
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using HSUCF.WPF.Controls;
using HSUF.Framework;
using WelneDor.Domain.Model;

namespace WelneDor.Domain.Model
{
    public class UftSystemNode
    {
        public int SystemNo { get; set; }
    }

    public class UftDictObj
    {
        public string SubEntry { get; set; }
    }
}

namespace WelneDor.Domain
{
    public class UftDict
    {
        /// <summary>
        /// 字典 name 的各项（dict 表中 dict_name 为 name 的行）
        /// </summary>
        public ObservableCollection<UftDictObj> GetDictListByName(string name)
        {
            return new ObservableCollection<UftDictObj>(HsufContext.ApiHandler.Server.Table("dict")
                .Where(row => row["dict_name"] == name)
                .Select(row => new UftDictObj { SubEntry = row["sub_entry"] }));
        }

        /// <summary>
        /// 集合中与 dict 的 SubEntry 相同的项
        /// </summary>
        public UftDictObj GetIndexFromDictCollection(ObservableCollection<UftDictObj> list, UftDictObj dict)
        {
            return list.FirstOrDefault(item => item.SubEntry == dict.SubEntry);
        }
    }

    public static class MauftContext
    {
        public static readonly UftDict UftDict = new UftDict();

        /// <summary>
        /// "@x" 所指的字典名 x
        /// </summary>
        public static string GetStdfieldResource(string key)
        {
            return key.TrimStart('@');
        }
    }
}

namespace WelneDor.Domain.Common
{
    public static class UftFunc
    {
        public static ObservableCollection<UftSystemNode> GetCrdtUftSysNode()
        {
            return GetSysNode("crdt");
        }

        public static ObservableCollection<UftSystemNode> GetSecuUftSysNode()
        {
            return GetSysNode("secu");
        }

        private static ObservableCollection<UftSystemNode> GetSysNode(string type)
        {
            var list = new ObservableCollection<UftSystemNode>(HsufContext.ApiHandler.Server.Table("sysnode")
                .Where(row => row["type"] == type)
                .Select(row => new UftSystemNode { SystemNo = int.Parse(row["system_no"]) }));
            if (list.Count == 0)
            {
                throw new HsException("未找到系统节点[" + type + "]");
            }
            return list;
        }
    }

    public static class UftUtility
    {
        /// <summary>
        /// 把 SDK 模型的同名属性复制进新的视图模型
        /// </summary>
        public static ObservableCollection<TTo> SdkModel2ViewModel<TFrom, TTo>(IEnumerable<TFrom> list) where TTo : new()
        {
            var result = new ObservableCollection<TTo>();
            foreach (TFrom from in list)
            {
                var to = new TTo();
                foreach (var source in typeof(TFrom).GetProperties())
                {
                    var target = typeof(TTo).GetProperty(source.Name);
                    if (target != null && target.CanWrite)
                    {
                        target.SetValue(to, source.GetValue(from, null), null);
                    }
                }
                result.Add(to);
            }
            return result;
        }
    }
}
