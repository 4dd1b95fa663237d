// 替身：MauftDesktop 框架的工作命令（HSUF.Wpf.Core.Threading）。ExecuteSync 同步执行，异常记为 IsError 与 ErrorMessage。
using System;

namespace HSUF.Wpf.Core.Threading
{
    public interface IWorkResult<T>
    {
        bool IsError { get; }
        string ErrorMessage { get; }
        T Result { get; }
    }

    public interface IWorkCommand<TReq, TRes>
    {
        IWorkResult<TRes> ExecuteSync(TReq request);
        void ExecuteSync(TReq request, Action<IWorkResult<TRes>> callback);
    }

    public class WorkResult<T> : IWorkResult<T>
    {
        public bool IsError { get; set; }
        public string ErrorMessage { get; set; }
        public T Result { get; set; }
    }

    public class WorkCommand<TReq, TRes> : IWorkCommand<TReq, TRes>
    {
        private readonly Func<TReq, TRes> work;

        public WorkCommand(Func<TReq, TRes> work)
        {
            this.work = work;
        }

        public IWorkResult<TRes> ExecuteSync(TReq request)
        {
            try
            {
                return new WorkResult<TRes> { Result = work(request) };
            }
            catch (Exception ex)
            {
                return new WorkResult<TRes> { IsError = true, ErrorMessage = ex.Message };
            }
        }

        public void ExecuteSync(TReq request, Action<IWorkResult<TRes>> callback)
        {
            callback(ExecuteSync(request));
        }
    }
}
