/*
 * Picks the registered hardware service that matches a device's type and producer code.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;
using System.Reflection;

namespace VelraTro.Security.Model
{
    public static class ServiceProviderExtensions
    {
        public static IHardwareService GetHardwareService(this IServiceProvider provider, DeviceModel device)
        {
            // First throws InvalidOperationException when nothing matches; a class without the
            // attribute yields a null code and matches only a null ProducerCode; among several
            // matches the first registered wins.
            return provider.GetServices<IHardwareService>().First(s => s.DeviceType == device.DeviceType
                && s.GetType().GetCustomAttribute<HardwareProducerAttribute>()?.Code == device.ProducerCode);
        }
    }
}
