/*
 * Runs the BLL device class and CommonService against a live database. Each device test takes a
 * fresh block of IDs from GetMaxId and filters on DeviceID>=id, so rows from earlier runs stay out
 * of its counts. Credentials inserts a new GUID user for the same reason.
 */
using System;
using System.Data;
using Server.BLL;
using Server.DAL;
using Xunit;
/// <summary>
/// 经 BLL 对 MariaDB 的测试，依赖 db/setup
/// </summary>
public class ServerTests
{
	readonly Server.BLL.DeviceInfo bll = new Server.BLL.DeviceInfo();
	readonly CommonService cs = new CommonService();
	/// <summary>
	/// Inserts the names under consecutive IDs from GetMaxId and returns the first; Add("a","b")
	/// with 9 as the highest ID uses 10 and 11.
	/// </summary>
	int Add(params string[] names)
	{
		int id = bll.GetMaxId();
		for (int i = 0; i < names.Length; i++)
			Assert.True(bll.Add(new Server.Model.DeviceInfo { DeviceID = id + i, DeviceName = names[i] }));
		return id;
	}
	[Fact]
	public void Adding()
	{
		int id = Add("lamp");
		Assert.Equal(id + 1, bll.GetMaxId());
		Assert.True(bll.Exists(id));
		Assert.Equal("lamp", bll.GetModel(id).DeviceName);
		// The next ID is still free, so the lookup gives null.
		Assert.Null(bll.GetModel(id + 1));
	}
	[Fact]
	public void UpdatingAndCache()
	{
		int id = Add("a");
		Assert.True(bll.Update(new Server.Model.DeviceInfo { DeviceID = id, DeviceName = "b" }));
		Assert.Equal("b", bll.GetModel(id).DeviceName);
		// UpdateField takes a raw set fragment and returns the number of rows changed.
		Assert.Equal(1, bll.UpdateField(id, "DeviceName='c'"));
		Assert.Equal("c", bll.GetModel(id).DeviceName);
	}
	[Fact]
	public void UpdateFieldByWhere()
	{
		int id = Add("a", "a");
		// The row is read first, so the check after the where-based update shows that an earlier
		// read does not hide the change.
		bll.GetModel(id);
		Assert.Equal(2, bll.UpdateField("DeviceID>=" + id, "DeviceName='w'"));
		Assert.Equal("w", bll.GetModel(id).DeviceName);
		Assert.Equal(2, bll.GetRecordCount("DeviceName='w' and DeviceID>=" + id));
	}
	[Fact]
	public void Deleting()
	{
		int id = Add("a", "b", "c");
		// Both ends are read before deleting, so the null checks show that earlier reads do not
		// mask the deletes.
		bll.GetModel(id);
		bll.GetModel(id + 2);
		Assert.True(bll.Delete(id));
		Assert.Null(bll.GetModel(id));
		// Deleting an ID that is already gone reports false.
		Assert.False(bll.Delete(id));
		Assert.True(bll.DeleteList((id + 1) + "," + (id + 2)));
		Assert.Null(bll.GetModel(id + 2));
		Assert.Equal(0, bll.GetRecordCount("DeviceID>=" + id));
	}
	[Fact]
	public void Listing()
	{
		int id = Add("z", "x", "y");
		string where = "DeviceID>=" + id;
		Assert.Equal(3, bll.GetList(where).Tables[0].Rows.Count);
		DataTable top = bll.GetList(2, where, "DeviceName").Tables[0];
		Assert.Equal(2, top.Rows.Count);
		// Ordered by name, z, x and y sort to x, y, z, so the top two begin with x.
		Assert.Equal("x", top.Rows[0]["DeviceName"]);
		Assert.Equal(3, bll.GetModelList(where).Count);
		Assert.Equal(3, bll.GetRecordCount(where));
	}
	[Fact]
	public void Paging()
	{
		int id = Add("a", "b", "c");
		// An empty orderby sorts by DeviceID descending: id+2, id+1, id. Positions 2 to 3 are
		// therefore id+1, then id.
		DataTable page = bll.GetListByPage("DeviceID>=" + id, "", 2, 3).Tables[0];
		Assert.Equal(2, page.Rows.Count);
		Assert.Equal(id + 1, page.Rows[0]["DeviceID"]);
		Assert.Equal(id, page.Rows[1]["DeviceID"]);
		Assert.Equal("c", bll.GetListByPage("DeviceID>=" + id, "DeviceName desc", 1, 1).Tables[0].Rows[0]["DeviceName"]);
	}
	[Fact]
	public void DatabaseTime()
	{
		DateTime d = DateTime.MinValue;
		Assert.Equal(cs.GetSysDT(ref d), d.ToString("yyyy-MM-dd HH:mm:ss"));
		// The test treats the database clock as within a minute of the local one.
		Assert.True(Math.Abs((DateTime.Now - d).TotalMinutes) < 1);
	}
	[Fact]
	public void Sequences()
	{
		int a = 0, b = 0;
		Assert.True(cs.getSequence("", ref a));
		Assert.True(cs.getSequence("seqDefaultName", ref b));
		// An empty name uses the default sequence, so naming it explicitly returns the next value.
		Assert.Equal(a + 1, b);
		// An undefined sequence makes the call report false.
		Assert.False(cs.getSequence("noSuchSequence", ref a));
	}
	[Fact]
	public void Credentials()
	{
		string user = Guid.NewGuid().ToString("N");
		DbHelperMySQL.ExecuteSql("insert into wg_userinfo values(@u,'pw','seed')", new MySqlConnector.MySqlParameter("@u", user));
		Assert.True(cs.CheckCredentails(user, "pw", "seed"));
		Assert.False(cs.CheckCredentails(user, "px", "seed"));
		Assert.False(cs.CheckCredentails(user, "pw", "sx"));
	}
	[Fact]
	public void PagedQuery()
	{
		int id = Add("a", "b", "c"), total = 0;
		string sql = "select * from wg_deviceinfo where DeviceID>=" + id + " order by DeviceID";
		DataTable page = cs.Query(sql, 2, 2, ref total).Tables[0];
		// The total counts all three matches while the requested page holds only the last row.
		Assert.Equal(3, total);
		Assert.Equal(1, page.Rows.Count);
		Assert.Equal("c", page.Rows[0]["DeviceName"]);
		Assert.Equal(3, cs.GetRecords(1, sql, ref total).Tables[0].Rows.Count);
	}
	[Fact]
	public void PrecisionTime()
	{
		Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$", cs.getPreciSionTime());
	}
	[Fact]
	public void SerialNumbers()
	{
		string a = "", b = "", c = "";
		cs.GetLSH("lshDate", 1, 4, ref a);
		cs.GetLSH("lshPlain", 0, 5, ref a);
		cs.GetLSH("lshPlain", 0, 5, ref b);
		// lsLength 5 pads the plain counter to five digits.
		Assert.Equal(5, a.Length);
		Assert.Equal(int.Parse(a) + 1, int.Parse(b));
		// Backdating every counter row makes the dated counter reset to 1 while the plain counter
		// keeps counting.
		DbHelperMySQL.ExecuteSql("update wg_lsh set LshDate=curdate()-interval 1 day");
		cs.GetLSH("lshPlain", 0, 5, ref a);
		cs.GetLSH("lshDate", 1, 4, ref c);
		Assert.Equal(int.Parse(b) + 1, int.Parse(a));
		// Today's date prefix plus the reset counter padded to four digits.
		Assert.Equal(DateTime.Now.ToString("yyyyMMdd") + "-0001", c);
	}
}
