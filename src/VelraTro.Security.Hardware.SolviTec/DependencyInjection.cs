/*
 * Wires the SolviTec module into dependency injection. AddSolviTec scans the public types of this
 * assembly for IDependency implementers and registers them as transient. It also registers the XML
 * model binder factory as a singleton and adds the UnloadRequest-to-UnloadItem map.
 * UnloadService's GetModelBinderFactory relies on that singleton registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using VelraTro.AutoMapper;
using VelraTro.Model;
using VelraTro.Security.Hardware.SolviTec;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class ServiceCollectionExtensions
    {
        private static Assembly _thisAssembly;

        private static Assembly ThisAssembly
        {
            get
            {
                // The assembly is cached after the first access. The empty ThisAssembly marker
                // class is used only to locate the assembly.
                if (_thisAssembly == null) _thisAssembly = typeof(VelraTro.Security.Hardware.SolviTec.ThisAssembly).Assembly;
                return _thisAssembly;
            }
        }

        public static IServiceCollection AddSolviTec(this IServiceCollection services)
        {
            foreach (var type in ThisTypes())
            {
                // IDependency itself is skipped, so each class is registered under its own service
                // interfaces, for example UnloadSubscriberService under IUnloadSubscriberService.
                foreach (var service in type.GetInterfaces().Where(i => i != typeof(IDependency) && i.Implemented<IDependency>()))
                {
                    services.AddTransient(service, type);
                }
            }
            services.AddSingleton<VelraTro.Security.Hardware.SolviTec.Abstractions.IModelBinderFactory, ModelBinderFactory>();
            AutoMapperConfiguration.Add(new AutoMapperConfigure());
            return services;
        }

        private static IEnumerable<Type> ThisTypes()
        {
            // ExportedTypes yields only public types, so internal classes such as
            // ModelBinderFactory are never picked up here and need the explicit registration
            // above.
            return ThisAssembly.ExportedTypes.Where(t => t.IsClass && !t.IsAbstract && t.Implemented<IDependency>());
        }
    }
}
