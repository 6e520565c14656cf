/*
 * Supplies the binder factory for SolviTec input. It overrides only complex-type binding, so that
 * parameters are read as XML instead of with the base factory's binder. AddSolviTec registers it
 * as a singleton.
 */
using VelraTro.Security.Hardware.SolviTec.Abstractions;
using VelraTro.Security.Hardware.SolviTec.ModelBinding;
using Microsoft.Extensions.Logging;
using System;
using System.Reflection;

namespace VelraTro.Security.Hardware.SolviTec
{
    internal class ModelBinderFactory : Security.ModelBinderFactory, Abstractions.IModelBinderFactory
    {
        private readonly IServiceProvider _provider;
        private readonly ILoggerFactory _loggerFactory;

        public ModelBinderFactory(IServiceProvider provider, ILoggerFactory loggerFactory)
        {
            _provider = provider;
            _loggerFactory = loggerFactory;
        }

        public override Security.ModelBinding.ComplexTypeModelBinder GetComplexTypeModelBinder(ParameterInfo parameterInfo)
        {
            // Each call builds a new binder, and with it a new XmlSerializer for the parameter
            // type.
            return new XmlComplexTypeModelBinder(parameterInfo, _loggerFactory);
        }
    }
}
