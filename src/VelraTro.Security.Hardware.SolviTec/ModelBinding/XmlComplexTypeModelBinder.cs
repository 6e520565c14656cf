/*
 * Binds a complex parameter by deserializing XML into the parameter's declared type, using one
 * XmlSerializer built in the constructor. Both overloads turn every deserialization error into
 * ModelBindingResult.Failed instead of throwing, so callers see failure only through the result.
 */
using VelraTro.Security.ModelBinding;
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace VelraTro.Security.Hardware.SolviTec.ModelBinding
{
    public class XmlComplexTypeModelBinder : ComplexTypeModelBinder
    {
        private readonly ParameterInfo _parameterInfo;
        private readonly XmlSerializer _serializer;
        private readonly ILogger _logger;

        public XmlComplexTypeModelBinder(ParameterInfo parameterInfo, ILoggerFactory loggerFactory) : base(parameterInfo, null)
        {
            _parameterInfo = parameterInfo;
            // Building an XmlSerializer reflects over the type and throws if the type cannot be
            // serialized as XML, so an unsuitable parameter type fails here and not during
            // binding.
            _serializer = new XmlSerializer(_parameterInfo.ParameterType);
            _logger = loggerFactory.CreateLogger<XmlComplexTypeModelBinder>();
        }

        public override Task<ModelBindingResult> BindModelAsync(string content)
        {
            try
            {
                // The string is encoded as UTF-8 bytes. A null content makes GetBytes throw, and
                // the catch turns that into a failed result.
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(content)))
                {
                    return Task.FromResult(ModelBindingResult.Success(_serializer.Deserialize(stream)));
                }
            }
            catch (Exception)
            {
                return Task.FromResult(ModelBindingResult.Failed());
            }
        }

        public override Task<ModelBindingResult> BindModelAsync(Stream stream, Encoding encoding)
        {
            try
            {
                // The encoding argument is ignored, because XmlSerializer detects the encoding
                // from the stream or its XML declaration. The stream is not disposed here, so the
                // caller keeps ownership of it.
                return Task.FromResult(ModelBindingResult.Success(_serializer.Deserialize(stream)));
            }
            catch (Exception)
            {
                return Task.FromResult(ModelBindingResult.Failed());
            }
        }
    }
}
