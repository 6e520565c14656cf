/*
 * Persists an unload reading, reporting success, and holds a settable unload service reference.
 */
using System.Threading.Tasks;

namespace VelraTro.Security.Model
{
    public interface IUnloadHandle
    {
        UnloadServiceBase DownstreamService { get; set; }

        Task<bool> WriteAsync(UnloadItem item);
    }
}
