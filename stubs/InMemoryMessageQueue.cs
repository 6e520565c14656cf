// Stand-in for a CAP message queue (no CAP transport is served): one in-process queue for this application's
// one consumer group.
using DotNetCore.CAP.Messages;
using DotNetCore.CAP.Transport;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace DotNetCore.CAP
{
    public class InMemoryMessageQueue : ICapOptionsExtension, ITransport, IConsumerClientFactory, IConsumerClient
    {
        private readonly Channel<TransportMessage> _channel = Channel.CreateUnbounded<TransportMessage>();
        private string _groupName;

        public void AddServices(IServiceCollection services)
        {
            services.AddSingleton(new CapMessageQueueMakerService("InMemory"));
            services.AddSingleton<ITransport>(this);
            services.AddSingleton<IConsumerClientFactory>(this);
        }

        public BrokerAddress BrokerAddress => new BrokerAddress("InMemory", null);

        public Func<TransportMessage, object, Task> OnMessageCallback { get; set; }

        public Action<LogMessageEventArgs> OnLogCallback { get; set; }

        public async Task<OperateResult> SendAsync(TransportMessage message)
        {
            await _channel.Writer.WriteAsync(message);
            return OperateResult.Success;
        }

        /// <summary>
        /// Unlike CAP's transports, which give each group its own consumer client, this stub
        /// ignores groupConcurrent and returns one shared client, tagging every message with the
        /// group named last.
        /// </summary>
        public Task<IConsumerClient> CreateAsync(string groupName, byte groupConcurrent)
        {
            _groupName = groupName;
            return Task.FromResult<IConsumerClient>(this);
        }

        public Task<ICollection<string>> FetchTopicsAsync(IEnumerable<string> topicNames)
        {
            return Task.FromResult<ICollection<string>>(new List<string>(topicNames));
        }

        public Task SubscribeAsync(IEnumerable<string> topics)
        {
            return Task.CompletedTask;
        }

        public async Task ListeningAsync(TimeSpan timeout, CancellationToken cancellationToken)
        {
            await foreach (var message in _channel.Reader.ReadAllAsync(cancellationToken))
            {
                message.Headers[Headers.Group] = _groupName;
                await OnMessageCallback(message, null);
            }
        }

        public Task CommitAsync(object sender)
        {
            return Task.CompletedTask;
        }

        public Task RejectAsync(object sender)
        {
            return Task.CompletedTask;
        }

        public ValueTask DisposeAsync()
        {
            return ValueTask.CompletedTask;
        }
    }
}
