/*
 * Builds and runs the web host: MVC controllers, model binders taken from every registered
 * hardware service, CAP messaging stored in PostgreSQL over an in-process queue, and the
 * unload-reading writer.
 */
using DotNetCore.CAP;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;
using VelraTro.CAP;
using VelraTro.Security.Model;

namespace VelraTro.Security.Web
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            var connectionString = builder.Configuration.GetConnectionString("Security");
            builder.Services.AddControllers();
            // The lambda runs when MvcOptions are first built, and each provider goes in at index
            // 0 so MVC consults it before its built-in providers; with two services, the later one
            // in the enumeration ends up first.
            builder.Services.AddOptions<MvcOptions>().Configure<IEnumerable<IHardwareService>>((options, services) =>
            {
                foreach (var service in services)
                {
                    options.ModelBinderProviders.Insert(0, service.ModelBinderFactory);
                }
            });
            builder.Services.AddCap(options =>
            {
                options.UsePostgreSql(connectionString);
                options.RegisterExtension(new InMemoryMessageQueue());
            });
            // Singleton wrapper that forwards to CAP's own publisher.
            builder.Services.AddSingleton<VelraTro.CAP.ICapPublisher, CapPublisher>();
            // Built eagerly, so its constructor connects to the database and creates the table
            // during startup, before the app is built.
            builder.Services.AddSingleton<IUnloadHandle>(new UnloadHandle(connectionString));
            builder.Services.AddSolviTec();
            var app = builder.Build();
            app.MapControllers();
            app.Run();
        }
    }
}
