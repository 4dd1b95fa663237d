/*
 * Drives a plugin view model from standard input the way a view's bindings would, against data
 * that a UftServer loads from a file. Main loads the file named by the first argument, installs
 * the server as the API handler, then reads commands line by line, echoing each and passing its
 * words to Run. Run dispatches on the first word and works on the single static vm through
 * reflection: Property and Get resolve public properties by name, and Show prints values. An error
 * from any command is printed and the loop goes on, so one bad line does not end a script; open
 * must come before the other commands.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Input;
using HSUF.Framework;
using HSUF.Wpf.Core.Sdk;
using Uft;
using WelneDor.CrdtManage.ViewModel;

namespace CrdtManageHost
{
    /// <summary>
    /// 宿主的那一份：载入 UFT 后台替身的数据，打开插件面板，按标准输入的每一行像视图的绑定那样驱动它
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// View model created by the most recent open; any other command run before an open fails
        /// with a NullReferenceException in Property, which Main prints.
        /// </summary>
        private static object vm;

        public static void Main(string[] args)
        {
            // UTF-8 without a byte order mark, so Chinese text prints correctly and the output
            // does not start with BOM bytes.
            Console.OutputEncoding = new UTF8Encoding(false);
            var server = new UftServer();
            // A missing argument or unreadable file throws here, outside the try, and ends the
            // program.
            server.Load(File.ReadAllText(args[0]));
            // Installed before any view model exists, because open runs a load command straight
            // away.
            HsufContext.ApiHandler = new ApiHandler(server);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Runs of spaces collapse into one separator, and blank lines are skipped without
                // an echo.
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                Console.WriteLine("> " + line);
                try
                {
                    Run(words);
                }
                catch (Exception ex)
                {
                    // Reflection calls such as Activator and SetValue wrap the real exception in
                    // TargetInvocationException; one level is unwrapped so the printed type and
                    // message are the view model's own.
                    ex = ex is TargetInvocationException ? ex.InnerException : ex;
                    Console.WriteLine(ex.GetType().Name + ": " + ex.Message);
                }
            }
        }

        private static void Run(string[] words)
        {
            switch (words[0])
            {
                case "open":
                    // The type is looked up in EntrustStaResetVM's assembly and namespace, so
                    // "open ShowResetStaVM" creates WelneDor.CrdtManage.ViewModel.ShowResetStaVM;
                    // an unknown name throws because of the true flag. LoadedCommand is executed
                    // if present, otherwise LoadCommand, which must exist.
                    vm = Activator.CreateInstance(typeof(EntrustStaResetVM).Assembly.GetType(typeof(EntrustStaResetVM).Namespace + "." + words[1], true));
                    ((ICommand)Get("LoadedCommand", false) ?? (ICommand)Get("LoadCommand")).Execute(null);
                    break;
                case "set":
                    var property = Property(words[1]);
                    // The remaining words are joined with single spaces, so values may contain
                    // spaces.
                    string text = string.Join(" ", words.Skip(2));
                    // DateTime uses Convert.ToDateTime with the current culture; every other type
                    // converts with the invariant culture, so "set Amount 12.5" reads the dot as a
                    // decimal point.
                    property.SetValue(vm, property.PropertyType == typeof(DateTime) ? Convert.ToDateTime(text) : Convert.ChangeType(text, property.PropertyType, CultureInfo.InvariantCulture), null);
                    break;
                case "pick":
                    // Syntax is "pick Target Source i j ...", where the indices refer to items of
                    // the Source list.
                    var list = (IList)Get(words[2]);
                    var target = Property(words[1]);
                    var items = words.Skip(3).Select(i => list[int.Parse(i)]).ToList();
                    // A single item that fits the target type is assigned directly; otherwise a
                    // new collection of the target's type is built. For example, "pick Selected
                    // Rows 0 2" fills a fresh list with Rows[0] and Rows[2], and no indices give
                    // an empty collection.
                    if (items.Count == 1 && target.PropertyType.IsInstanceOfType(items[0]))
                    {
                        target.SetValue(vm, items[0], null);
                        break;
                    }
                    var collection = (IList)Activator.CreateInstance(target.PropertyType);
                    items.ForEach(item => collection.Add(item));
                    target.SetValue(vm, collection, null);
                    break;
                case "tick":
                    var row = ((IList)Get(words[1]))[int.Parse(words[2])];
                    // Only ever sets true; no command unchecks a row.
                    row.GetType().GetProperty("IsChecked").SetValue(row, true, null);
                    break;
                // "do Name" executes the command with a null parameter; "do Name true" passes a
                // bool, and any third word that bool.Parse rejects throws.
                case "do":
                    ((ICommand)Get(words[1])).Execute(words.Length > 2 ? (object)bool.Parse(words[2]) : null);
                    break;
                case "show":
                    Show(Get(words[1]));
                    break;
                default:
                    throw new ArgumentException("open, set, pick, tick, do or show");
            }
        }

        /// <summary>
        /// With required false, a missing property yields null instead of an exception.
        /// </summary>
        private static PropertyInfo Property(string name, bool required = true)
        {
            var property = vm.GetType().GetProperty(name);
            if (property == null && required)
            {
                throw new ArgumentException(vm.GetType().Name + " has no " + name);
            }
            return property;
        }

        private static object Get(string name, bool required = true)
        {
            var property = Property(name, required);
            return property == null ? null : property.GetValue(vm, null);
        }

        /// <summary>
        /// 简单值照印；对象印其公共属性 name=value；列表一项一行
        /// </summary>
        private static void Show(object value)
        {
            // Strings are excluded because they enumerate as chars; nested lists are flattened
            // with no separator between them.
            if (value is IEnumerable && !(value is string))
            {
                foreach (var item in (IEnumerable)value)
                {
                    Show(item);
                }
                return;
            }
            // Null prints an empty line, and DateTime shows only the time of day.
            if (value == null || value is string || value.GetType().IsPrimitive || value is DateTime)
            {
                Console.WriteLine(value is DateTime ? ((DateTime)value).ToString("HH:mm:ss") : value);
                return;
            }
            // Nested object properties print via their ToString.
            Console.WriteLine(string.Join(" ", value.GetType().GetProperties().Select(p => p.Name + "=" + p.GetValue(value, null))));
        }
    }
}
