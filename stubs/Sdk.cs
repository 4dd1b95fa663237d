// 替身：MauftDesktop 框架的 SDK 调用层（HSUF.Wpf.Core.Sdk）与 HsufContext（HSUF.Framework）。
// ApiHandler 把请求打包，连同功能号和系统节点交给 UFT 后台替身，再把应答解析进新的应答对象；后台拒绝时抛出带其文字的 HsException。
using HSUCF.Communication;
using HSUCF.WPF.Controls;
using Uft;

namespace HSUF.Wpf.Core.Sdk
{
    public interface IRequest<TResponse> where TResponse : IResponse
    {
        int FunctionNo { get; }
        void InitParams(IT2Packer packer);
    }

    public interface IResponse
    {
        void Parser(IT2UnPacker unpacker);
    }

    public class ApiHandler
    {
        public ApiHandler(UftServer server)
        {
            Server = server;
        }

        /// <summary>
        /// 所连的 UFT 后台
        /// </summary>
        public UftServer Server { get; private set; }

        /// <summary>
        /// 同步调用功能号；timeout 及其后的参数由替身忽略
        /// </summary>
        public TResponse Execute<TResponse>(IRequest<TResponse> request, int timeout, int systemNo, int branchNo, int opBranchNo, int opStation, int mode)
            where TResponse : IResponse, new()
        {
            var packer = new T2Packer();
            request.InitParams(packer);
            string errorInfo;
            byte[] answer = Server.Call(request.FunctionNo, systemNo, packer.PackerBuffer, out errorInfo);
            if (answer == null)
            {
                throw new HsException(errorInfo);
            }
            var response = new TResponse();
            response.Parser(new T2UnPacker(answer));
            return response;
        }
    }
}

namespace HSUF.Framework
{
    public static class HsufContext
    {
        /// <summary>
        /// 由宿主设置
        /// </summary>
        public static HSUF.Wpf.Core.Sdk.ApiHandler ApiHandler { get; set; }
    }
}
