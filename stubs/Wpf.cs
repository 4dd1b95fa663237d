// 替身：MauftDesktop 的 WPF 客户端框架（HSUCF.WPF.Core、HSUCF.WPF.Controls、HSUF.Framework.Core.Plugin）。
// HsMessageBox 把文字单独一行写到标准输出；UfcViewModel.CreateWindow 用参数创建视图，放进 WPF 窗口显示。
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;

namespace HSUCF.WPF.Core
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        protected T GetValue<T>(Expression<Func<T>> property)
        {
            object value;
            return values.TryGetValue(NameOf(property), out value) ? (T)value : default(T);
        }

        protected void SetValue<T>(Expression<Func<T>> property, T value)
        {
            string name = NameOf(property);
            values[name] = value;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        private static string NameOf<T>(Expression<Func<T>> property)
        {
            return ((MemberExpression)property.Body).Member.Name;
        }
    }

    public class RelayCommand : RelayCommand<object>
    {
        public RelayCommand(Action execute) : base(o => execute()) { }
    }

    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> execute;

        public RelayCommand(Action<T> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) { return true; }

        public void Execute(object parameter) { execute((T)parameter); }
    }
}

namespace HSUCF.WPF.Controls
{
    public static class HsMessageBox
    {
        public static void Show(string text)
        {
            Console.WriteLine(text);
        }
    }

    public class HsException : Exception
    {
        public HsException(string message) : base(message) { }
    }
}

namespace HSUF.Framework.Core.Plugin
{
    /// <summary>
    /// 插件信息，由宿主给出
    /// </summary>
    public class PluginInfo
    {
        public int MenuId { get; set; }
    }

    public class UfcViewModel : HSUCF.WPF.Core.ViewModelBase
    {
        public UfcViewModel()
        {
            CurrentPlugin = new PluginInfo();
        }

        public PluginInfo CurrentPlugin { get; set; }

        /// <summary>
        /// 用 param 创建视图并放进窗口显示，modal 时以对话框显示
        /// </summary>
        public void CreateWindow<TView>(object param, bool modal)
        {
            var window = new Window { Content = Activator.CreateInstance(typeof(TView), param) };
            if (modal)
            {
                window.ShowDialog();
            }
            else
            {
                window.Show();
            }
        }
    }
}
