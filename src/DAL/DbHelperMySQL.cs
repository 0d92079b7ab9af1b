/*
 * Executes SQL with a fresh connection per call, so calls share nothing but the connection string.
 * Command opens the connection and binds the parameters. Each public method wraps it in using, so
 * the connection is disposed once the result is read.
 */
using System;
using System.Data;
using MySqlConnector;
namespace Server.DAL
{
	/// <summary>
	/// MySQL 数据访问类，连接串取环境变量 ConnectionString
	/// </summary>
	public static class DbHelperMySQL
	{
		/// <summary>
		/// Read once when the class is first used; when the ConnectionString environment variable
		/// is absent, a built-in local default applies.
		/// </summary>
		static readonly string connectionString = Environment.GetEnvironmentVariable("ConnectionString") ?? "Server=localhost;Database=server;User ID=server;Password=server";
		static MySqlCommand Command(MySqlConnection conn, string SQLString, MySqlParameter[] cmdParms)
		{
			// The caller owns conn and disposes it; the returned command works only while conn
			// stays open.
			conn.Open();
			MySqlCommand cmd = new MySqlCommand(SQLString, conn);
			cmd.Parameters.AddRange(cmdParms);
			return cmd;
		}
		public static int ExecuteSql(string SQLString, params MySqlParameter[] cmdParms)
		{
			using (MySqlConnection conn = new MySqlConnection(connectionString))
				return Command(conn, SQLString, cmdParms).ExecuteNonQuery();
		}
		public static object GetSingle(string SQLString, params MySqlParameter[] cmdParms)
		{
			using (MySqlConnection conn = new MySqlConnection(connectionString))
			{
				object obj = Command(conn, SQLString, cmdParms).ExecuteScalar();
				// DBNull becomes null, so callers get null both for no row and for a SQL NULL.
				return obj == DBNull.Value ? null : obj;
			}
		}
		public static DataSet Query(string SQLString, params MySqlParameter[] cmdParms)
		{
			using (MySqlConnection conn = new MySqlConnection(connectionString))
			{
				DataSet ds = new DataSet();
				// The first result set goes into the table named "ds", which callers read as
				// Tables[0].
				new MySqlDataAdapter(Command(conn, SQLString, cmdParms)).Fill(ds, "ds");
				return ds;
			}
		}
	}
}
