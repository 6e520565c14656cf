/*
 * Contract for a device handler: its device type, the binder factory for its requests, and
 * dispatch of a named operation on a bound model.
 */
using System.Threading.Tasks;
using VelraTro.Model;

namespace VelraTro.Security.Model
{
    public interface IHardwareService : IDependency
    {
        DeviceType DeviceType { get; }

        IModelBinderFactory ModelBinderFactory { get; }

        Task<object> ExecuteAsync(string dataType, object model);
    }
}
