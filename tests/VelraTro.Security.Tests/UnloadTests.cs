/*
 * Tests the unload path: XML readings posted through the web app must end up as rows in
 * unload_realtime, and truncated XML must fail to bind.
 */
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Logging.Abstractions;
using Npgsql;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using VelraTro.Security.Hardware.SolviTec.Controllers;
using VelraTro.Security.Hardware.SolviTec.ModelBinding;
using VelraTro.Security.Web;
using Xunit;

namespace VelraTro.Security.Tests
{
    public class UnloadTests
    {
        [Fact]
        public async Task PostedReadingsAreWrittenToUnloadRealtime()
        {
            // A fresh channel keeps this run's rows apart from any others already in the shared
            // table.
            var channel = Guid.NewGuid().ToString();
            using var factory = new WebApplicationFactory<Program>();
            var client = factory.CreateClient();
            foreach (var weight in new[] { "12.5", "7.25" })
            {
                var xml = $"<UnloadRequest><Channel>{channel}</Channel><Weight>{weight}</Weight><WarnWeight>20</WarnWeight><Status>1</Status><Time>2026-12-10T10:00:00</Time></UnloadRequest>";
                var response = await client.PostAsync("/SolviTec/Unload", new StringContent(xml, Encoding.UTF8, "application/xml"));
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            }
            // The query targets this database, so the app's Security connection string has to
            // point to the same one for the assertion to hold.
            await using var connection = new NpgsqlConnection("Host=localhost;Username=postgres;Password=postgres;Database=security");
            await connection.OpenAsync();
            // Ordering by the numeric weight gives "7.25,12.5" whatever the insert order; numeric
            // text keeps the posted scale, so 12.5 stays 12.5.
            await using var command = new NpgsqlCommand("SELECT string_agg(weight::text, ',' ORDER BY weight) FROM unload_realtime WHERE channel = $1", connection);
            command.Parameters.Add(new NpgsqlParameter { Value = channel });
            object weights = null;
            // Polls up to 50 times at 100 ms, about five seconds, since the rows may be written
            // after the responses return.
            for (var i = 0; i < 50 && !"7.25,12.5".Equals(weights); i++)
            {
                await Task.Delay(100);
                weights = await command.ExecuteScalarAsync();
            }
            Assert.Equal("7.25,12.5", weights);
        }

        [Fact]
        public async Task MalformedXmlIsNotBound()
        {
            // Takes the first parameter of UnloadAsync so the binder is built exactly as it would
            // be for that action, without going through HTTP.
            var parameter = typeof(SolviTecController).GetMethod("UnloadAsync").GetParameters()[0];
            var binder = new XmlComplexTypeModelBinder(parameter, NullLoggerFactory.Instance);
            // The input stops after an opening tag, so the XML can't be parsed.
            var result = await binder.BindModelAsync(new MemoryStream(Encoding.UTF8.GetBytes("<UnloadRequest><Weight>")), Encoding.UTF8);
            Assert.False(result.IsSuccess);
        }
    }
}
