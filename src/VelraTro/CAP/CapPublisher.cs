/*
 * Implements the application's publisher by passing the name and content unchanged to the injected
 * CAP publisher.
 */
using System.Threading.Tasks;

namespace VelraTro.CAP
{
    public class CapPublisher : ICapPublisher
    {
        private readonly DotNetCore.CAP.ICapPublisher _publisher;

        public CapPublisher(DotNetCore.CAP.ICapPublisher publisher)
        {
            _publisher = publisher;
        }

        public Task PublishAsync<T>(string name, T contentObj)
        {
            return _publisher.PublishAsync(name, contentObj);
        }
    }
}
