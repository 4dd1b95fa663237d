/*
 * Points HsufContext at one shared in-memory UFT server; Load swaps in a test's own tables and
 * captures console output, and Lines builds the expected text of that output.
 */
using System;
using System.IO;
using HSUF.Framework;
using HSUF.Wpf.Core.Sdk;
using Uft;
using Xunit;

// 各测试共用一个后台替身和标准输出，不可并行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelneDor.CrdtManage.Tests
{
    /// <summary>
    /// UftCrdtContext 只取一次 ApiHandler：所有测试共用一个后台替身，各自载入自己的表；HsMessageBox 的输出截进返回的 StringWriter
    /// </summary>
    public static class BackOffice
    {
        public const string Nodes = "<sysnode system_no='1' type='secu'/><sysnode system_no='2' type='crdt'/><sysnode system_no='3' type='crdt'/>"
            + "<dict dict_name='exchange_type' sub_entry='1'/><dict dict_name='exchange_type' sub_entry='2'/>";

        internal static readonly UftServer Server = new UftServer();

        static BackOffice()
        {
            HsufContext.ApiHandler = new ApiHandler(Server);
        }

        public static StringWriter Load(string tables)
        {
            Server.Load("<uft>" + tables + "</uft>");
            var output = new StringWriter();
            Console.SetOut(output);
            return output;
        }

        /// <summary>
        /// Each line ends with Environment.NewLine, as Console.WriteLine writes it: Lines("a", "b")
        /// gives a, newline, b, newline, and no lines gives an empty string, which matches no
        /// output.
        /// </summary>
        public static string Lines(params string[] lines)
        {
            return lines.Length == 0 ? "" : string.Join(Environment.NewLine, lines) + Environment.NewLine;
        }
    }
}
