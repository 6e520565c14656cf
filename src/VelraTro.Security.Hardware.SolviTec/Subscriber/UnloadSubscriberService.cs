/*
 * Handles unload-platform data in two CAP stages. The controller's ReceiveUnloadRealtimeBySolviTec
 * message is checked, converted to UnloadItem through the map from AutoMapperConfigure, and
 * republished as WriteUnloadRealtimeBySolviTec. The second handler then passes the item to the
 * hardware service looked up for the unload-platform device type and producer SolviTec. Because of
 * this split, a failing write throws from its own handler instead of from the receive step.
 */
using VelraTro.CAP;
using VelraTro.Model;
using VelraTro.Security.Hardware.SolviTec.Request;
using VelraTro.Services;
using DotNetCore.CAP;
using VelraTro.Security.Model;
using System;
using System.Text;
using System.Threading.Tasks;

namespace VelraTro.Security.Hardware.SolviTec.Subscriber
{
    /// <summary>
    /// 卸料平台订阅服务
    /// </summary>
    public class UnloadSubscriberService : BaseSubscriberService, IUnloadSubscriberService
    {
        /// <summary>
        /// Equals the HardwareProducer value on UnloadService, and ExecuteAsync uses it as the
        /// producer code for the service lookup.
        /// </summary>
        internal const string ProviderName = "SolviTec";
        private readonly IServiceProvider _provider;
        private readonly VelraTro.CAP.ICapPublisher _capPublisher;

        private const string REALTIME = "Realtime";

        /// <summary>
        /// default construct
        /// </summary>
        public UnloadSubscriberService(IServiceProvider provider, VelraTro.CAP.ICapPublisher capPublisher) : base(provider)
        {
            _provider = provider;
            _capPublisher = capPublisher;
        }

        /// <summary>
        /// 接收到卸料平台实时请求
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [CapSubscribe("ReceiveUnloadRealtimeBySolviTec")]
        public async Task ReceiveUnloadRealtimeAsync(UnloadRequest request)
        {
            // Requests for which HasVal returns false are dropped, with no error and no log.
            if (!request.HasVal()) return;

            await _capPublisher.PublishAsync("WriteUnloadRealtimeBySolviTec", request.Convert<UnloadItem>());
        }

        /// <summary>
        /// 写入卸料平台实时请求
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        [CapSubscribe("WriteUnloadRealtimeBySolviTec")]
        public async Task WriteUnloadRealtimeAsync(UnloadItem item)
        {
            // Throwing instead of returning makes the write failure visible to CAP as a failed
            // handler.
            if (!await ExecuteAsync(REALTIME, item))
            {
                throw new FailException("写入卸料平台实时数据失败");
            }
        }

        private async Task<bool> ExecuteAsync<TModel>(string dataType, TModel model) where TModel : IHardwareEntity
        {
            // The hardware service is resolved again on every call. The data type REALTIME and the
            // model are passed through, and the service's result is converted to bool.
            return (await _provider.GetHardwareService(new DeviceModel { DeviceType = DeviceType.卸料平台, ProducerCode = ProviderName }).ExecuteAsync(dataType, model)).ChangeType<bool>();
        }
    }
}
