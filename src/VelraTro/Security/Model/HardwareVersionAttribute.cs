/*
 * Attaches a version string to a class, exposed through the read-only Version property.
 */
using System;

namespace VelraTro.Security.Model
{
    public class HardwareVersionAttribute : Attribute
    {
        public HardwareVersionAttribute(string version)
        {
            Version = version;
        }

        public string Version { get; }
    }
}
