/*
 * Identifies a device by type and producer code, the pair used to select a hardware service.
 */
namespace VelraTro.Security.Model
{
    public class DeviceModel
    {
        public DeviceType DeviceType { get; set; }

        public string ProducerCode { get; set; }
    }
}
