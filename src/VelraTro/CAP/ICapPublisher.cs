/*
 * Application-level contract for publishing an object under a message name.
 */
using System.Threading.Tasks;

namespace VelraTro.CAP
{
    public interface ICapPublisher
    {
        Task PublishAsync<T>(string name, T contentObj);
    }
}
