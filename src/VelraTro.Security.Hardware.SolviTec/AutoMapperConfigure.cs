/*
 * Registers the object mapping from UnloadRequest to UnloadItem. AddSolviTec adds an instance of
 * it to the shared AutoMapperConfiguration.
 */
using VelraTro.Security.Hardware.SolviTec.Request;
using VelraTro.Security.Model;
using VelraTro.AutoMapper;

namespace Microsoft.Extensions.DependencyInjection
{
    /// <summary>
    /// SolviTec Mapper configure class.
    /// </summary>
    internal class AutoMapperConfigure : AutoMapperConfiguration
    {
        public override void Configure()
        {
            CreateMap<UnloadRequest, UnloadItem>();
        }
    }
}
