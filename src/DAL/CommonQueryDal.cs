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
			out_date = Convert.ToDateTime(DbHelperMySQL.GetSingle("select now()"));
			return out_date.ToString("yyyy-MM-dd HH:mm:ss");
		}
		public bool getSequence(string seqName, ref int seqValue)
		{
			try
			{
				seqValue = Convert.ToInt32(DbHelperMySQL.GetSingle("select nextval(" + (string.IsNullOrEmpty(seqName) ? "seqDefaultName" : seqName) + ")"));
				return true;
			}
			catch { return false; }
		}
		public bool CheckCredentails(string userName, string uIdentity, string uSeed)
		{
			return Convert.ToInt32(DbHelperMySQL.GetSingle("select count(1) from wg_userinfo where UserName=@UserName and Password=@Password and Seed=@Seed", new MySqlParameter("@UserName", userName), new MySqlParameter("@Password", uIdentity), new MySqlParameter("@Seed", uSeed))) > 0;
		}
	}
}
