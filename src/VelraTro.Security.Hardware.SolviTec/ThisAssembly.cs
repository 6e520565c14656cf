/*
 * Empty marker type whose Assembly lets AddSolviTec find this module's types.
 */
namespace VelraTro.Security.Hardware.SolviTec
{
    internal class ThisAssembly
    {
    }
}
