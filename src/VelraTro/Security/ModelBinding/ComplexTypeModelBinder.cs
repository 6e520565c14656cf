/*
 * Abstract binder turning text or a stream into a model, reporting success or failure; subclasses
 * receive the target parameter and an encoding.
 */
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace VelraTro.Security.ModelBinding
{
    public abstract class ComplexTypeModelBinder
    {
        protected ComplexTypeModelBinder(ParameterInfo parameterInfo, Encoding encoding)
        {
            // A null encoding falls back to UTF-8.
            Encoding = encoding ?? Encoding.UTF8;
        }

        public Encoding Encoding { get; }

        public abstract Task<ModelBindingResult> BindModelAsync(string content);

        public abstract Task<ModelBindingResult> BindModelAsync(Stream stream, Encoding encoding);
    }
}
