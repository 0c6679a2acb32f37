using Npgsql;

namespace ZenvaVan.Tests;

/// <summary>
/// Fresh databases on the local PostgreSQL that scripts/postgres.sh starts, handed to
/// DatabaseContext through its own settings (SPECIFIED_CONN_STRING=no, DevDatabase). The settings
/// are process-wide, so every test that uses them is in the "Database" collection.
/// </summary>
public static class TestDatabase
{
    public static string ConnectionString(string database) =>
        $"Host=127.0.0.1;Port=5432;Database={database};" +
        $"Username={Environment.GetEnvironmentVariable("ZENVAVAN_DB_USER") ?? "zenvavan"};" +
        $"Password={Environment.GetEnvironmentVariable("ZENVAVAN_DB_PASSWORD") ?? "zenvavan"}";

    /// <summary>
    /// Creates an empty database and points DatabaseContext at it; returns its connection string.
    /// </summary>
    public static string UseFresh()
    {
        var name = "zenvavan_test_" + Guid.NewGuid().ToString("N");
        using (var connection = new NpgsqlConnection(ConnectionString("postgres")))
        {
            connection.Open();
            using var command = new NpgsqlCommand($"CREATE DATABASE \"{name}\"", connection);
            command.ExecuteNonQuery();
        }
        var connectionString = ConnectionString(name);
        Environment.SetEnvironmentVariable("SPECIFIED_CONN_STRING", "no");
        Environment.SetEnvironmentVariable("DatabaseEnvironment", null);
        Environment.SetEnvironmentVariable("DevDatabase", connectionString);
        return connectionString;
    }
}

[CollectionDefinition("Database", DisableParallelization = true)]
public class DatabaseCollection { }
