using VelraTro.Model;
using System;
using System.ComponentModel;

namespace VelraTro.Security.Hardware.SolviTec.Request
{
    /// <summary>
    /// 卸料平台实时数据请求类
    /// </summary>
    public class UnloadRequest : IRequest
    {
        /// <summary>
        /// 设备序号
        /// </summary>
        [DisplayName("设备序号")]
        public virtual string Channel { get; set; }

        /// <summary>
        /// 检测值
        /// </summary>
        [DisplayName("检测值")]
        public virtual decimal Weight { get; set; }

        /// <summary>
        /// 报警值
        /// </summary>
        [DisplayName("报警值")]
        public virtual decimal WarnWeight { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        [DisplayName("状态")]
        public virtual int Status { get; set; }

        /// <summary>
        /// 收集时间
        /// </summary>
        [DisplayName("收集时间")]
        public virtual DateTime Time { get; set; }
    }
}
