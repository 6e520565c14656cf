/*
 * Persists unload readings to the PostgreSQL table unload_realtime, creating the table when
 * constructed and inserting one row per WriteAsync call on a fresh connection.
 */
using Npgsql;
using System.Threading.Tasks;
using VelraTro.Security.Model;

namespace VelraTro.Security.Web
{
    public class UnloadHandle : IUnloadHandle
    {
        private readonly string _connectionString;

        public UnloadHandle(string connectionString)
        {
            _connectionString = connectionString;
            // Runs synchronously, so a bad connection string or an unreachable server throws from
            // the constructor.
            using var connection = new NpgsqlConnection(connectionString);
            connection.Open();
            using var command = new NpgsqlCommand("CREATE TABLE IF NOT EXISTS unload_realtime (channel text, weight numeric, warn_weight numeric, status int, time timestamp)", connection);
            command.ExecuteNonQuery();
        }

        public UnloadServiceBase DownstreamService { get; set; }

        public async Task<bool> WriteAsync(UnloadItem item)
        {
            await using var connection = new NpgsqlConnection(_connectionString);
            await connection.OpenAsync();
            // Positional parameters $1 to $5 fill the columns in table order.
            await using var command = new NpgsqlCommand("INSERT INTO unload_realtime VALUES ($1, $2, $3, $4, $5)", connection);
            // The array order must match the CREATE TABLE column order (channel, weight,
            // warn_weight, status, time) because the INSERT names no columns.
            foreach (var value in new object[] { item.Channel, item.Weight, item.WarnWeight, item.Status, item.Time })
            {
                command.Parameters.Add(new NpgsqlParameter { Value = value });
            }
            // True only when exactly one row was affected.
            return await command.ExecuteNonQueryAsync() == 1;
        }
    }
}
