/*
 * Wraps the POS login service on the client side: each method packs its arguments into a
 * HashObject and asks the base class to invoke the remote operation of the same name at the path
 * fixed in the constructor. Results arrive only through the onSuccess callback, typed per
 * operation as a boolean, string, int, list or hash object; no method here blocks or returns a
 * value. The class holds no state of its own beyond that path, so the methods are independent and
 * impose no call order on the client side.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
 namespace CarpaServer.Pos.Proxy
{
public class PosLoginServiceProxy: PageServiceProxy
{
/// <summary>
/// Every call below is resolved against this relative service path, so changing it redirects all
/// operations at once.
/// </summary>
public PosLoginServiceProxy():base("CarpaServer/CarpaServer.Pos.PosLoginService.ajax"){}
public void PosLoginSwitch(System.String UserCode,System.String database, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
{
// Each key is the parameter name spelled exactly. The two arrays are paired by index, so UserCode
// is sent first and database second; reordering one array without the other would put values under
// the wrong keys.
base.Invoke<System.Boolean>("PosLoginSwitch",new HashObject(new string[]{"UserCode","database"},new object[]{UserCode,database}),onSuccess,null);
}
/// <summary>
/// kid is an Int32, so it is boxed into the object array, while posid and macaddress are sent as
/// strings. The reply is a hash object rather than a flag.
/// </summary>
public void PosLogin(System.String UserCode,System.String PassWord,System.String database,System.Int32 kid,System.String posid,System.String macaddress, WebServiceSucceedEventHandler<IHashObject> onSuccess)
{
base.Invoke<IHashObject>("PosLogin",new HashObject(new string[]{"UserCode","PassWord","database","kid","posid","macaddress"},new object[]{UserCode,PassWord,database,kid,posid,macaddress}),onSuccess,null);
}
public void GetStockWithPosStype(System.String posid,System.String database, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
{
base.Invoke<System.Collections.IList>("GetStockWithPosStype",new HashObject(new string[]{"posid","database"},new object[]{posid,database}),onSuccess,null);
}
/// <summary>
/// Sends the same UserCode, PassWord and database triple as PosLogin without the terminal fields,
/// and returns a hash object.
/// </summary>
public void GetLimit(System.String UserCode,System.String PassWord,System.String database, WebServiceSucceedEventHandler<IHashObject> onSuccess)
{
base.Invoke<IHashObject>("GetLimit",new HashObject(new string[]{"UserCode","PassWord","database"},new object[]{UserCode,PassWord,database}),onSuccess,null);
}
/// <summary>
/// Takes only the user code and database, with no password, and reports a boolean.
/// </summary>
public void ExitLogin(System.String UserCode,System.String database, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
{
base.Invoke<System.Boolean>("ExitLogin",new HashObject(new string[]{"UserCode","database"},new object[]{UserCode,database}),onSuccess,null);
}
/// <summary>
/// Sends LocalPassWord alongside the user code and database; the callback receives only a boolean.
/// </summary>
public void CheckPassWord(System.String UserCode,System.String database,System.String LocalPassWord, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
{
base.Invoke<System.Boolean>("CheckPassWord",new HashObject(new string[]{"UserCode","database","LocalPassWord"},new object[]{UserCode,database,LocalPassWord}),onSuccess,null);
}
/// <summary>
/// The new password is written only where the old one matches the stored one; the server's reply
/// comes back as a string, not a boolean.
/// </summary>
public void ModifyPassWord(System.String UserCode,System.String database,System.String OldPassWord,System.String NewPassWord, WebServiceSucceedEventHandler<System.String> onSuccess)
{
base.Invoke<System.String>("ModifyPassWord",new HashObject(new string[]{"UserCode","database","OldPassWord","NewPassWord"},new object[]{UserCode,database,OldPassWord,NewPassWord}),onSuccess,null);
}
public void GetPosCode(System.String macAddr,System.String branchcode,System.String database, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
{
base.Invoke<System.Collections.IList>("GetPosCode",new HashObject(new string[]{"macAddr","branchcode","database"},new object[]{macAddr,branchcode,database}),onSuccess,null);
}
/// <summary>
/// Takes posid as an Int32, while GetPosCode and PosDogValidate send their identifiers as strings,
/// so callers convert accordingly.
/// </summary>
public void DandingMac(System.String macAddr,System.Int32 posid,System.String database, WebServiceSucceedEventHandler<System.String> onSuccess)
{
base.Invoke<System.String>("DandingMac",new HashObject(new string[]{"macAddr","posid","database"},new object[]{macAddr,posid,database}),onSuccess,null);
}
public void PosDogValidate(System.String posid,System.String database,System.String macaddress, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
{
base.Invoke<System.Boolean>("PosDogValidate",new HashObject(new string[]{"posid","database","macaddress"},new object[]{posid,database,macaddress}),onSuccess,null);
}
/// <summary>
/// GetSystemTime and GetZTInfo send an empty HashObject, so their remote operations receive no
/// arguments.
/// </summary>
public void GetSystemTime(WebServiceSucceedEventHandler<System.String> onSuccess)
{
base.Invoke<System.String>("GetSystemTime",new HashObject(),onSuccess,null);
}
public void GetZTInfo(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
{
base.Invoke<System.Collections.IList>("GetZTInfo",new HashObject(),onSuccess,null);
}
public void GetBTypes(System.String posid,System.String database, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
{
base.Invoke<System.Collections.IList>("GetBTypes",new HashObject(new string[]{"posid","database"},new object[]{posid,database}),onSuccess,null);
}
/// <summary>
/// GetStockInfo, GetElectronicScaleConfig and GetPayConfigInfo each send only the database name and
/// receive a list.
/// </summary>
public void GetStockInfo(System.String database, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
{
base.Invoke<System.Collections.IList>("GetStockInfo",new HashObject(new string[]{"database"},new object[]{database}),onSuccess,null);
}
public void GetElectronicScaleConfig(System.String database, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
{
base.Invoke<System.Collections.IList>("GetElectronicScaleConfig",new HashObject(new string[]{"database"},new object[]{database}),onSuccess,null);
}
/// <summary>
/// The key here is PosID, which mirrors this method's parameter and differs in case from the posid
/// key used by most methods in this class.
/// </summary>
public void GetPosCofigInfo(System.String database,System.String PosID, WebServiceSucceedEventHandler<IHashObject> onSuccess)
{
base.Invoke<IHashObject>("GetPosCofigInfo",new HashObject(new string[]{"database","PosID"},new object[]{database,PosID}),onSuccess,null);
}
/// <summary>
/// posid is an Int32 here and is boxed into the argument array; the result comes back as a string.
/// </summary>
public void GetPosMonthEndConfiges(System.String database,System.Int32 posid, WebServiceSucceedEventHandler<System.String> onSuccess)
{
base.Invoke<System.String>("GetPosMonthEndConfiges",new HashObject(new string[]{"database","posid"},new object[]{database,posid}),onSuccess,null);
}
public void CanDownloadAlipayKeyFile(System.String database, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
{
base.Invoke<System.Boolean>("CanDownloadAlipayKeyFile",new HashObject(new string[]{"database"},new object[]{database}),onSuccess,null);
}
public void GetPayConfigInfo(System.String database, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
{
base.Invoke<System.Collections.IList>("GetPayConfigInfo",new HashObject(new string[]{"database"},new object[]{database}),onSuccess,null);
}
public void PosReqeustState(System.String guid, WebServiceSucceedEventHandler<System.Int32> onSuccess)
{
// Returns an Int32 state for the given guid through the callback; this class does not define what
// its values mean.
base.Invoke<System.Int32>("PosReqeustState",new HashObject(new string[]{"guid"},new object[]{guid}),onSuccess,null);
}
public void ClientReqeust(System.String macAddress,System.Boolean isBinder, WebServiceSucceedEventHandler<IHashObject> onSuccess)
{
// isBinder is a Boolean boxed into the argument array next to the MAC address string, and the
// reply is a hash object.
base.Invoke<IHashObject>("ClientReqeust",new HashObject(new string[]{"macAddress","isBinder"},new object[]{macAddress,isBinder}),onSuccess,null);
}
public void GetVipCardInfoForChangeCent(System.String VipCardCode,System.String database,System.String billstypeid,System.String billdate,System.String posid,System.String OperatorId,System.String VipCardID, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
{
// Sends seven string arguments, including billdate, so formatting the date is left to the caller.
base.Invoke<System.Collections.IList>("GetVipCardInfoForChangeCent",new HashObject(new string[]{"VipCardCode","database","billstypeid","billdate","posid","OperatorId","VipCardID"},new object[]{VipCardCode,database,billstypeid,billdate,posid,OperatorId,VipCardID}),onSuccess,null);
}
public void CheckVipCardApplyStypeAndPosId(System.String database,System.String VipCardId,System.String billstypeid,System.String posid,System.String OperatorId, WebServiceSucceedEventHandler<System.Int32> onSuccess)
{
base.Invoke<System.Int32>("CheckVipCardApplyStypeAndPosId",new HashObject(new string[]{"database","VipCardId","billstypeid","posid","OperatorId"},new object[]{database,VipCardId,billstypeid,posid,OperatorId}),onSuccess,null);
}
/// <summary>
/// Mixes types: posid is an Int32 while VipCardID is a string, unlike GetJFPayVipCardInfoByCode,
/// which takes both ids as Int32.
/// </summary>
public void GetVipCardInfoByCode(System.String VipCardCode,System.String Tel,System.Int32 posid,System.String database,System.String VipCardID,System.String billstypeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
{
base.Invoke<System.Collections.IList>("GetVipCardInfoByCode",new HashObject(new string[]{"VipCardCode","Tel","posid","database","VipCardID","billstypeid"},new object[]{VipCardCode,Tel,posid,database,VipCardID,billstypeid}),onSuccess,null);
}
public void GetJFPayVipCardInfoByCode(System.Int32 vipCardID,System.Int32 posId,System.String dataBase, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
{
// The keys vipCardID, posId and dataBase mirror this method's parameter names and differ in case
// from the keys the other methods send.
base.Invoke<System.Collections.IList>("GetJFPayVipCardInfoByCode",new HashObject(new string[]{"vipCardID","posId","dataBase"},new object[]{vipCardID,posId,dataBase}),onSuccess,null);
}
public void GetVipCardInfoByID(System.String VipCardID,System.String database, WebServiceSucceedEventHandler<IHashObject> onSuccess)
{
base.Invoke<IHashObject>("GetVipCardInfoByID",new HashObject(new string[]{"VipCardID","database"},new object[]{VipCardID,database}),onSuccess,null);
}
/// <summary>
/// PosID is an Int32 here but a string in GetPosCofigInfo.
/// </summary>
public void CheckPosDelete(System.String database,System.Int32 PosID, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
{
base.Invoke<System.Boolean>("CheckPosDelete",new HashObject(new string[]{"database","PosID"},new object[]{database,PosID}),onSuccess,null);
}
/// <summary>
/// CheckPosStart and CheckPosVersion send only database; the first answers with a boolean, the
/// second with a list.
/// </summary>
public void CheckPosStart(System.String database, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
{
base.Invoke<System.Boolean>("CheckPosStart",new HashObject(new string[]{"database"},new object[]{database}),onSuccess,null);
}
public void CheckPosVersion(System.String database, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
{
base.Invoke<System.Collections.IList>("CheckPosVersion",new HashObject(new string[]{"database"},new object[]{database}),onSuccess,null);
}
public void GetPosLiveUpdateVersion(System.String database, WebServiceSucceedEventHandler<System.String> onSuccess)
{
base.Invoke<System.String>("GetPosLiveUpdateVersion",new HashObject(new string[]{"database"},new object[]{database}),onSuccess,null);
}
/// <summary>
/// Sends posid and macaddress as strings, whereas DandingMac takes posid as an Int32.
/// </summary>
public void ReleaseMacBind(System.String database,System.String posid,System.String macaddress, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
{
base.Invoke<System.Boolean>("ReleaseMacBind",new HashObject(new string[]{"database","posid","macaddress"},new object[]{database,posid,macaddress}),onSuccess,null);
}
public void SetPtypePicDownloadAll(System.String database,System.String posid, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
{
base.Invoke<System.Boolean>("SetPtypePicDownloadAll",new HashObject(new string[]{"database","posid"},new object[]{database,posid}),onSuccess,null);
}
/// <summary>
/// SetPtypePicDownloadAll, PtypePicDownload and CompletedPtypePicDownload each send database and
/// posid. Here pidlist is a single string rather than a list.
/// </summary>
public void CompletedPtypePicDownload(System.String database,System.String posid,System.String pidlist, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
{
base.Invoke<System.Boolean>("CompletedPtypePicDownload",new HashObject(new string[]{"database","posid","pidlist"},new object[]{database,posid,pidlist}),onSuccess,null);
}
/// <summary>
/// count and isall are strings, not numbers or booleans, so the caller formats them before the
/// call; the reply is a hash object.
/// </summary>
public void PtypePicDownload(System.String database,System.String posid,System.String count,System.String isall, WebServiceSucceedEventHandler<IHashObject> onSuccess)
{
base.Invoke<IHashObject>("PtypePicDownload",new HashObject(new string[]{"database","posid","count","isall"},new object[]{database,posid,count,isall}),onSuccess,null);
}
public void DoAdvPicDownLoad(System.String database,System.String posid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
{
base.Invoke<System.Collections.IList>("DoAdvPicDownLoad",new HashObject(new string[]{"database","posid"},new object[]{database,posid}),onSuccess,null);
}
public void InitialLimit(System.String database,System.String posid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
{
base.Invoke<IHashObject>("InitialLimit",new HashObject(new string[]{"database","posid"},new object[]{database,posid}),onSuccess,null);
}
/// <summary>
/// Keeps its lower-case name both as the C# method and as the remote operation string, and sends
/// posid before database.
/// </summary>
public void getColumnConfig(System.String posid,System.String database, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
{
base.Invoke<System.Collections.IList>("getColumnConfig",new HashObject(new string[]{"posid","database"},new object[]{posid,database}),onSuccess,null);
}
}
}
