/*
 * One unload-platform reading; its five properties fill the unload_realtime columns in order.
 */
using System;

namespace VelraTro.Security.Model
{
    public class UnloadItem : IHardwareEntity
    {
        public string Channel { get; set; }

        public decimal Weight { get; set; }

        public decimal WarnWeight { get; set; }

        public int Status { get; set; }

        public DateTime Time { get; set; }
    }
}
