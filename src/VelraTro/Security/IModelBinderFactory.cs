/*
 * An MVC binder provider that can also build this program's stream-based binder for a given action
 * parameter.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System.Reflection;

namespace VelraTro.Security
{
    public interface IModelBinderFactory : IModelBinderProvider
    {
        ModelBinding.ComplexTypeModelBinder GetComplexTypeModelBinder(ParameterInfo parameterInfo);
    }
}
