/*
 * Exposes an HTTP POST endpoint at SolviTec/Unload that takes an UnloadRequest and hands it to CAP
 * on the ReceiveUnloadRealtimeBySolviTec topic instead of processing it inline.
 * UnloadSubscriberService picks the request up from there, and the endpoint answers as soon as
 * publishing completes.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using VelraTro.CAP;
using VelraTro.Security.Hardware.SolviTec.Request;
using DotNetCore.CAP;

namespace VelraTro.Security.Hardware.SolviTec.Controllers
{
    [Route("[controller]")]
    [ApiController, AllowAnonymous]
    public class SolviTecController : ControllerBase
    {
        private readonly VelraTro.CAP.ICapPublisher _capPublisher;
        private const string ProviderName = "SolviTec";

        public SolviTecController(VelraTro.CAP.ICapPublisher capPublisher)
        {
            _capPublisher = capPublisher;
        }

        /// <summary>
        /// 接收卸料平台实时数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost("Unload")]
        public async Task<IActionResult> UnloadAsync(UnloadRequest request)
        {
            try
            {
                // Success only means the message was published, not that the data was stored.
                await _capPublisher.PublishAsync("ReceiveUnloadRealtimeBySolviTec", request);

                return Ok();
            }
            catch (Exception)
            {
                // Any publish failure yields an empty 400 response, and the exception is not
                // logged.
                return BadRequest();
            }
        }
    }
}
