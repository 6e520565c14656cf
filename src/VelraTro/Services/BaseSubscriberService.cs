/*
 * Base types for subscriber services; implementing ICapSubscribe lets CAP find their subscription
 * methods.
 */
using DotNetCore.CAP;
using System;

namespace VelraTro.Services
{
    public interface IBaseSubscriberService : ICapSubscribe
    {
    }

    public abstract class BaseSubscriberService : IBaseSubscriberService
    {
        protected BaseSubscriberService(IServiceProvider provider)
        {
        }
    }
}
