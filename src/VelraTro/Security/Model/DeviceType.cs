/*
 * Device kinds; UnloadServiceBase reports the single member.
 */
namespace VelraTro.Security.Model
{
    public enum DeviceType
    {
        卸料平台
    }
}
