/*
 * Declares the CAP subscriber contract for unload-platform realtime data. Deriving from
 * IDependency lets AddSolviTec register its implementation automatically.
 */
using VelraTro.Model;
using VelraTro.Security.Hardware.SolviTec.Request;
using VelraTro.Services;
using System.Threading.Tasks;

namespace VelraTro.Security.Hardware.SolviTec.Subscriber
{
    /// <summary>
    /// 卸料平台订阅服务接口
    /// </summary>
    internal interface IUnloadSubscriberService : IBaseSubscriberService, IDependency
    {
        Task ReceiveUnloadRealtimeAsync(UnloadRequest request);
    }
}
