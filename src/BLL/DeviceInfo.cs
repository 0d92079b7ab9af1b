/*
 * Wraps the data-access DeviceInfo class and adds a per-device cache on top of it. Each entry is
 * keyed "wg_deviceinfo-" plus the DeviceID. GetModel reads from the cache first, and on a miss it
 * loads from the database and stores the row for 30 cache units. Update replaces the cached entry,
 * while UpdateField, Delete and DeleteList remove entries so the next GetModel reloads them. Cache
 * and database errors inside GetModel and Update's cache refresh are swallowed.
 */
using System.Data;
using System.Collections.Generic;
using Server.DAL;
using Server.Model;
namespace Server.BLL
{
	/// <summary>
	/// 业务逻辑类DeviceInfo 的摘要说明。
	/// </summary>
	public class DeviceInfo
	{
		private readonly Server.DAL.DeviceInfo dal=new Server.DAL.DeviceInfo();
		public DeviceInfo()
		{}
		#region  BasicMethod
				/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
			return dal.GetMaxId();
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int DeviceID)
		{
			return dal.Exists(DeviceID);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Server.Model.DeviceInfo model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Server.Model.DeviceInfo model)
		{  
            bool t = dal.Update(model);
            // The cache is refreshed only when the database update succeeded; a failure to cache
            // is ignored so the update result is still returned.
            if (t)
            {
                try
                {
                    //key存储格式：tableName-Identity_Key
                    string key = "wg_deviceinfo-" + model.DeviceID;
                    // The key must match the format used in GetModel and RemoveCache, or stale
                    // entries will survive.
                    Msg.Common.CacheHelper.Insert<Server.Model.DeviceInfo>(key, model, 30);
                }
                catch { }
            }

            return t;		
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public int UpdateField(int DeviceID, string strSetValue)
		{
            int n = dal.UpdateField(DeviceID,strSetValue);
            // The cached model is dropped whatever count comes back, because a partial field
            // update leaves the cached copy stale.
            RemoveCache(DeviceID);
            return n;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int DeviceID)
		{
			bool t = dal.Delete(DeviceID);
			RemoveCache(DeviceID);
			return t;
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string DeviceIDlist )
		{
			bool t = dal.DeleteList(DeviceIDlist );
			// Each comma-separated ID is trimmed before building the key. For example, "3, 7"
			// evicts "wg_deviceinfo-3" and "wg_deviceinfo-7".
			foreach (string id in DeviceIDlist.Split(','))
				RemoveCache(id.Trim());
			return t;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Server.Model.DeviceInfo GetModel(int DeviceID)
		{
            Server.Model.DeviceInfo model;

			//从缓存上获取数据
            //key存储格式：tableName-Identity_Key
            string key = "wg_deviceinfo-" + DeviceID;
            model = Msg.Common.CacheHelper.Get<Server.Model.DeviceInfo>(key);
			//不存在则从数据库获取并存储到缓存
            if (model == null)
            {
                // A database exception leaves model null, and null results are never cached, so
                // unknown IDs query the database on every call.
                try
                {
                    model = dal.GetModel(DeviceID);
                    if (model != null)
                    {
                        //缓存数据库中获取的数据
                        Msg.Common.CacheHelper.Insert<Server.Model.DeviceInfo>(key, model, 30);
                    }
                }
                catch { }
            }

			return model;
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string fieldOrder)
		{
			return dal.GetList(Top,strWhere,fieldOrder);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Server.Model.DeviceInfo> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 创建，并将DataTable转换为List,数据集
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public List<Server.Model.DeviceInfo> DataTableToList(DataTable dt)
		{
			List<Server.Model.DeviceInfo> modelList = new List<Server.Model.DeviceInfo>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Server.Model.DeviceInfo model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Rows the data layer turns into null are skipped, so the list can be shorter
					// than the table.
					model = dal.DataRowToModel(dt.Rows[n]);
					if (model != null)
					{
						modelList.Add(model);
					}
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			return GetList("");
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			return dal.GetRecordCount(strWhere);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			return dal.GetListByPage(strWhere,  orderby,  startIndex,  endIndex);
		}
		public int UpdateField(string strWhere, string strSetValue)
		{
			// Matching rows are read before updating, since the update may change columns the
			// condition tests and those rows could not be found afterwards.
			DataTable dt = dal.GetList(strWhere).Tables[0];
			int n = dal.UpdateField(strWhere, strSetValue);
			foreach (DataRow r in dt.Rows)
				RemoveCache(r["DeviceID"]);
			return n;
		}
		/// <summary>
		/// Takes object so ints, trimmed strings and DataRow values all build the same key text.
		/// </summary>
		private void RemoveCache(object DeviceID)
		{
			Msg.Common.CacheHelper.Remove("wg_deviceinfo-" + DeviceID);
		}

		#endregion  BasicMethod
	}
}
