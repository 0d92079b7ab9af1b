/*
 * Offers create, read, update, delete and listing for wg_deviceinfo through DbHelperMySQL. The
 * single-ID methods build a filter as text and pass it to the string overloads: Exists to
 * GetRecordCount, GetModel to GetList, Delete to DeleteList, and UpdateField by ID to its where
 * form. Filter, order and set fragments go into the SQL exactly as given; only Add and Update bind
 * values as parameters.
 */
using System;
using System.Data;
using MySqlConnector;
namespace Server.DAL
{
	/// <summary>
	/// 数据访问类DeviceInfo，表 wg_deviceinfo
	/// </summary>
	public class DeviceInfo
	{
		/// <summary>
		/// Prefixes a non-empty fragment with its keyword; null or empty drops the clause, so an
		/// empty filter matches every row.
		/// </summary>
		static string Clause(string word, string s)
		{
			return string.IsNullOrEmpty(s) ? "" : word + s;
		}
		public int GetMaxId()
		{
			// One past the highest DeviceID, or 1 when the table is empty.
			return Convert.ToInt32(DbHelperMySQL.GetSingle("select ifnull(max(DeviceID),0)+1 from wg_deviceinfo"));
		}
		public bool Exists(int DeviceID)
		{
			return GetRecordCount("DeviceID=" + DeviceID) > 0;
		}
		public bool Add(Server.Model.DeviceInfo model)
		{
			return DbHelperMySQL.ExecuteSql("insert into wg_deviceinfo(DeviceID,DeviceName) values(@DeviceID,@DeviceName)", new MySqlParameter("@DeviceID", model.DeviceID), new MySqlParameter("@DeviceName", model.DeviceName)) > 0;
		}
		public bool Update(Server.Model.DeviceInfo model)
		{
			return DbHelperMySQL.ExecuteSql("update wg_deviceinfo set DeviceName=@DeviceName where DeviceID=@DeviceID", new MySqlParameter("@DeviceID", model.DeviceID), new MySqlParameter("@DeviceName", model.DeviceName)) > 0;
		}
		public int UpdateField(int DeviceID, string strSetValue)
		{
			return UpdateField("DeviceID=" + DeviceID, strSetValue);
		}
		public int UpdateField(string strWhere, string strSetValue)
		{
			// Returns the affected row count; an empty strWhere applies the set to every row.
			return DbHelperMySQL.ExecuteSql("update wg_deviceinfo set " + strSetValue + Clause(" where ", strWhere));
		}
		public bool Delete(int DeviceID)
		{
			return DeleteList(DeviceID.ToString());
		}
		public bool DeleteList(string DeviceIDlist)
		{
			// DeviceIDlist is comma-separated, such as "5,6"; returns false when none of the IDs
			// exist.
			return DbHelperMySQL.ExecuteSql("delete from wg_deviceinfo where DeviceID in (" + DeviceIDlist + ")") > 0;
		}
		public Server.Model.DeviceInfo GetModel(int DeviceID)
		{
			DataTable dt = GetList("DeviceID=" + DeviceID).Tables[0];
			// Null when no row has that ID.
			return dt.Rows.Count > 0 ? DataRowToModel(dt.Rows[0]) : null;
		}
		public Server.Model.DeviceInfo DataRowToModel(DataRow row)
		{
			// A NULL DeviceName becomes null through the as cast.
			return new Server.Model.DeviceInfo { DeviceID = Convert.ToInt32(row["DeviceID"]), DeviceName = row["DeviceName"] as string };
		}
		public DataSet GetList(string strWhere)
		{
			return GetList(0, strWhere, "");
		}
		public DataSet GetList(int Top, string strWhere, string fieldOrder)
		{
			// Top of 0 or less adds no limit.
			return DbHelperMySQL.Query("select * from wg_deviceinfo" + Clause(" where ", strWhere) + Clause(" order by ", fieldOrder) + (Top > 0 ? " limit " + Top : ""));
		}
		public int GetRecordCount(string strWhere)
		{
			return Convert.ToInt32(DbHelperMySQL.GetSingle("select count(1) from wg_deviceinfo" + Clause(" where ", strWhere)));
		}
		public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			// startIndex and endIndex are 1-based and inclusive, so 2 and 3 give limit 1,2, the
			// second and third rows. Without orderby, the highest IDs come first.
			return DbHelperMySQL.Query("select * from wg_deviceinfo" + Clause(" where ", strWhere) + " order by " + (string.IsNullOrEmpty(orderby) ? "DeviceID desc" : orderby) + " limit " + (startIndex - 1) + "," + (endIndex - startIndex + 1));
		}
	}
}
