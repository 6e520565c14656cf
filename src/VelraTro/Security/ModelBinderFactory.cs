/*
 * Links ASP.NET Core binding to this program's stream-based binders: it acts as provider for every
 * IRequest parameter, then per request buffers the body and hands it to the binder the subclass
 * builds for that parameter.
 */
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using VelraTro.Model;

namespace VelraTro.Security
{
    public abstract class ModelBinderFactory : IModelBinderFactory, IModelBinder
    {
        public abstract ModelBinding.ComplexTypeModelBinder GetComplexTypeModelBinder(ParameterInfo parameterInfo);

        public IModelBinder GetBinder(ModelBinderProviderContext context)
        {
            // Returning null makes MVC move on to the next provider.
            return context.Metadata.ModelType.Implemented<IRequest>() ? this : null;
        }

        public async Task BindModelAsync(ModelBindingContext bindingContext)
        {
            // Finds the action parameter by the binding field name; First throws if no controller
            // parameter has that name.
            var parameter = bindingContext.ActionContext.ActionDescriptor.Parameters
                .OfType<ControllerParameterDescriptor>().First(p => p.Name == bindingContext.FieldName);
            var binder = GetComplexTypeModelBinder(parameter.ParameterInfo);
            // Buffering the body and rewinding to position 0 gives the binder a seekable stream
            // read from the start.
            using var stream = new MemoryStream();
            await bindingContext.HttpContext.Request.Body.CopyToAsync(stream);
            stream.Position = 0;
            var result = await binder.BindModelAsync(stream, binder.Encoding);
            // Translates this program's result into MVC's; on failure no model is set.
            bindingContext.Result = result.IsSuccess
                ? Microsoft.AspNetCore.Mvc.ModelBinding.ModelBindingResult.Success(result.Model)
                : Microsoft.AspNetCore.Mvc.ModelBinding.ModelBindingResult.Failed();
        }
    }
}
