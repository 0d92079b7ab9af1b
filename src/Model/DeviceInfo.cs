/*
 * Holds one wg_deviceinfo row: its numeric ID and name.
 */
namespace Server.Model
{
	/// <summary>
	/// 实体类DeviceInfo
	/// </summary>
	public class DeviceInfo
	{
		public int DeviceID { get; set; }
		public string DeviceName { get; set; }
	}
}
