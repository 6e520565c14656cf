using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
                if (_thisAssembly == null) _thisAssembly = typeof(VelraTro.Security.Hardware.SolviTec.ThisAssembly).Assembly;
                return _thisAssembly;
            }
        }

        private static IEnumerable<Type> ThisTypes()
        {
            return ThisAssembly.ExportedTypes.Where(t => t.IsClass && !t.IsAbstract && t.Implemented<IDependency>());
        }
    }
}
