/*
 * Base for unload-platform services: fixes the device type, logs under the concrete type, and
 * routes ExecuteAsync by name to public operations such as RealtimeAsync.
 */
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;

namespace VelraTro.Security.Model
{
    public abstract class UnloadServiceBase : IHardwareService
    {
        protected UnloadServiceBase(ILoggerFactory loggerFactory)
        {
            Logger = loggerFactory.CreateLogger(GetType());
        }

        protected ILogger Logger { get; }

        public DeviceType DeviceType => DeviceType.卸料平台;

        /// <summary>
        /// Calls the subclass method on every access, so the instance returned may differ each
        /// time.
        /// </summary>
        public IModelBinderFactory ModelBinderFactory => GetModelBinderFactory();

        public abstract Task<bool> RealtimeAsync(UnloadItem item);

        protected abstract IModelBinderFactory GetModelBinderFactory();

        public async Task<object> ExecuteAsync(string dataType, object model)
        {
            // "Realtime" resolves to RealtimeAsync; an unknown name makes GetMethod return null
            // and throw here, and the method must take one argument and return something
            // awaitable, whose result comes back as object.
            return await (dynamic)GetType().GetMethod(dataType + "Async").Invoke(this, new[] { model });
        }
    }
}
