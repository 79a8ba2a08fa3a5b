using System;
using System.Globalization;
using System.IO;
using Npgsql;
using Xunit;

// The tests share one database, and some change it for a while.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelreRo.TrainingManager.Tests
{
	/// <summary>
	/// The database of TELRERO_TEST_CONNECTION, laid anew once a run from db/schema.sql and db/sample.sql.
	/// </summary>
	public static class SampleDatabase
	{
		private static readonly Lazy<string> connectionString = new Lazy<string>(() =>
		{
			string connection = Environment.GetEnvironmentVariable("TELRERO_TEST_CONNECTION") ?? "Host=127.0.0.1;Username=postgres;Database=telrero_test";
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db");
			Execute(connection, "DROP SCHEMA public CASCADE; CREATE SCHEMA public;" + File.ReadAllText(Path.Combine(folder, "schema.sql")) + File.ReadAllText(Path.Combine(folder, "sample.sql")));
			return connection;
		});

		public static void Execute(string sql)
		{
			Execute(ConnectionString, sql);
		}

		private static void Execute(string connection, string sql)
		{
			using (NpgsqlConnection database = new NpgsqlConnection(connection))
			using (NpgsqlCommand command = new NpgsqlCommand(sql, database))
			{
				database.Open();
				command.ExecuteNonQuery();
			}
		}

		public static string ConnectionString
		{
			get { return connectionString.Value; }
		}

		/// <summary>
		/// A UTC time of the sample data as the exports write it in local time.
		/// </summary>
		public static string Local(string utc)
		{
			return DateTime.SpecifyKind(DateTime.Parse(utc, CultureInfo.InvariantCulture), DateTimeKind.Utc).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}
	}
}
