/*
 * Tags a hardware service class with a producer code, compared with DeviceModel.ProducerCode when
 * a service is selected.
 */
using System;

namespace VelraTro.Security.Model
{
    public class HardwareProducerAttribute : Attribute
    {
        public HardwareProducerAttribute(string code)
        {
            Code = code;
        }

        public string Code { get; }
    }
}
