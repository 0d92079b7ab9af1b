/*
 * Runs general-purpose queries through DbHelperMySQL: reads of the database clock, sequence
 * values, paging over arbitrary SQL, serial numbers kept in wg_lsh, and a credential match against
 * wg_userinfo. Each helper call opens its own connection, so the methods share no state beyond the
 * database itself.
 */
using System;
using System.Data;
using MySqlConnector;
namespace Server.DAL
{
	/// <summary>
	/// 通用查询数据访问类
	/// </summary>
	public class CommonQueryDal
	{
		public string GetSysDT(ref DateTime out_date)
		{
			// The time comes from the database server, not the local machine, and is returned both
			// through out_date and as text.
			out_date = Convert.ToDateTime(DbHelperMySQL.GetSingle("select now()"));
			return out_date.ToString("yyyy-MM-dd HH:mm:ss");
		}
		public bool getSequence(string seqName, ref int seqValue)
		{
			try
			{
				// An empty name falls back to seqDefaultName. Any exception, such as an unknown
				// sequence, returns false before seqValue is assigned.
				seqValue = Convert.ToInt32(DbHelperMySQL.GetSingle("select nextval(" + (string.IsNullOrEmpty(seqName) ? "seqDefaultName" : seqName) + ")"));
				return true;
			}
			catch { return false; }
		}
		public DataSet GetRecords(int pageSize, int pageNo, string querySql, ref int totalNum)
		{
			// querySql is wrapped as a derived table twice, once to count every row and once to
			// slice. pageNo is 1-based, so pageSize 2 with pageNo 2 gives limit 2,2, the third and
			// fourth rows.
			totalNum = Convert.ToInt32(DbHelperMySQL.GetSingle("select count(1) from (" + querySql + ") t"));
			return DbHelperMySQL.Query("select * from (" + querySql + ") t limit " + (pageNo - 1) * pageSize + "," + pageSize);
		}
		public string getPreciSionTime()
		{
			// now(3) carries milliseconds; any error returns an empty string.
			try { return Convert.ToDateTime(DbHelperMySQL.GetSingle("select now(3)")).ToString("yyyy-MM-dd HH:mm:ss.fff"); }
			catch { return ""; }
		}
		public void GetLSH(string tableName, int isDate, int lsLength, ref string lsNumber)
		{
			// A single batch upserts the counter for tableName. A new row starts at 1, and an
			// existing row adds 1, or resets to 1 when isDate is 1 and the stored date is not
			// today. last_insert_id(expr) keeps that value on the connection so the following
			// select reads it back. The insert yields no result set, so the select lands in
			// Tables[0].
			DataRow row = DbHelperMySQL.Query("insert into wg_lsh values(@TableName,curdate(),last_insert_id(1)) on duplicate key update LshValue=last_insert_id(if(@isDate=1 and LshDate<>curdate(),1,LshValue+1)),LshDate=curdate(); select last_insert_id(),date_format(curdate(),'%Y%m%d-')", new MySqlParameter("@TableName", tableName), new MySqlParameter("@isDate", isDate)).Tables[0].Rows[0];
			// For example, isDate 1, lsLength 4 and counter 7 give today's yyyyMMdd- prefix
			// followed by 0007; PadLeft never shortens a longer number.
			lsNumber = (isDate == 1 ? row[1] : "") + row[0].ToString().PadLeft(lsLength, '0');
		}
		public bool CheckCredentails(string userName, string uIdentity, string uSeed)
		{
			return Convert.ToInt32(DbHelperMySQL.GetSingle("select count(1) from wg_userinfo where UserName=@UserName and Password=@Password and Seed=@Seed", new MySqlParameter("@UserName", userName), new MySqlParameter("@Password", uIdentity), new MySqlParameter("@Seed", uSeed))) > 0;
		}
	}
}
