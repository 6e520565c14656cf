/*
 * Acts as the SolviTec unload-platform hardware service, identified by its producer and version
 * attributes. Realtime items are forwarded to the injected IUnloadHandle, and model binding uses
 * the factory that AddSolviTec registers.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;
using VelraTro.Security.Hardware.SolviTec.Abstractions;
using VelraTro.Security.Model;

namespace VelraTro.Security.Hardware.SolviTec
{
    [HardwareProducer("SolviTec")]
    [HardwareVersion("1.0.0")]
    public class UnloadService : UnloadServiceBase
    {
        private readonly IUnloadHandle _handle;
        private readonly IServiceProvider _provider;

        public UnloadService(IUnloadHandle handle, ILoggerFactory loggerFactory, IServiceProvider provider) : base(loggerFactory)
        {
            _provider = provider;

            _handle = handle;
            // The handle gets a back-reference to this service, so the two refer to each other for
            // as long as this instance lives.
            _handle.DownstreamService = this;
        }

        public override Task<bool> RealtimeAsync(UnloadItem item)
        {
            return _handle.WriteAsync(item);
        }

        protected override IModelBinderFactory GetModelBinderFactory()
        {
            // GetService returns null when AddSolviTec has not registered the factory.
            return _provider.GetService<Abstractions.IModelBinderFactory>();
        }
    }
}
