/*
 * Stores a device named after the first argument under GetMaxId's ID, then reads it back and
 * prints it with the record count.
 */
#:project ../src/Server.csproj
// 用法：dotnet run examples/Example.cs -- NAME
var bll = new Server.BLL.DeviceInfo();
int id = bll.GetMaxId();
bll.Add(new Server.Model.DeviceInfo { DeviceID = id, DeviceName = args[0] });
Console.WriteLine(bll.GetModel(id).DeviceName + " " + bll.GetRecordCount(""));
