/*
 * Client proxy for the carWashBillService endpoint. Each method names a remote operation by
 * string, packs its arguments into a HashObject whose keys match the parameter names, and passes
 * both to the inherited Invoke. Most operations come in pairs: a void overload that delivers the
 * result to a WebServiceSucceedEventHandler, and an overload that returns the result from Invoke
 * itself. LoadBill, IfReGetBillCode, GetNewBillCode, Getemployee, SaveData and Refresh exist only
 * in the callback form. The class declares no fields, and each call builds a new argument object.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
using System.Collections;
namespace CarpaServer.QP.Vch.Proxy
{
	public class carWashBillServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// The path given here is the only thing this class passes to PageServiceProxy, and it sets
		/// the endpoint for every call below.
		/// </summary>
		public carWashBillServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.carWashBillService.ajax"){}
		/// <summary>
		/// This method returns nothing itself, so the IList is available only inside onSuccess.
		/// </summary>
		public void GetMultAtype(string billnumberid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			base.Invoke<System.Collections.IList>("GetMultAtype", new Carpa.Collections.HashObject(new string[]{"billnumberid"}, new object[]{billnumberid}), onSuccess, null);
		}
		/// <summary>
		/// The returning form of GetMultAtype uses the same operation name and key, and the IList
		/// becomes the method's result.
		/// </summary>
		public System.Collections.IList GetMultAtype(string billnumberid)
		{
			return base.Invoke<System.Collections.IList>("GetMultAtype", new Carpa.Collections.HashObject(new string[]{"billnumberid"}, new object[]{billnumberid}));
		}
		/// <summary>
		/// etypeid is sent as a string under key "etypeid", and the reply is a single hash object
		/// rather than a list.
		/// </summary>
		public void GetDepartmentAndStype(string etypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			base.Invoke<Carpa.Collections.IHashObject>("GetDepartmentAndStype", new Carpa.Collections.HashObject(new string[]{"etypeid"}, new object[]{etypeid}), onSuccess, null);
		}
		public Carpa.Collections.IHashObject GetDepartmentAndStype(string etypeid)
		{
			return base.Invoke<Carpa.Collections.IHashObject>("GetDepartmentAndStype", new Carpa.Collections.HashObject(new string[]{"etypeid"}, new object[]{etypeid}));
		}
		/// <summary>
		/// Unlike the other identifiers here, billnumberId is an int, boxed into the HashObject.
		/// Its key also has a capital I, so it differs from the "billnumberid" key used by
		/// GetMultAtype.
		/// </summary>
		public void LoadBill(int billnumberId, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			base.Invoke<Carpa.Collections.IHashObject>("LoadBill", new Carpa.Collections.HashObject(new string[]{"billnumberId"}, new object[]{billnumberId}), onSuccess, null);
		}
		/// <summary>
		/// Search sends two strings, keyed "usercodeOrfullname" and "dbtype" in that order, and the
		/// returning overload below uses the same keys.
		/// </summary>
		public void Search(string usercodeOrfullname, string dbtype, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			base.Invoke<Carpa.Collections.IHashObject>("Search", new Carpa.Collections.HashObject(new string[]{"usercodeOrfullname", "dbtype"}, new object[]{usercodeOrfullname, dbtype}), onSuccess, null);
		}
		public Carpa.Collections.IHashObject Search(string usercodeOrfullname, string dbtype)
		{
			return base.Invoke<Carpa.Collections.IHashObject>("Search", new Carpa.Collections.HashObject(new string[]{"usercodeOrfullname", "dbtype"}, new object[]{usercodeOrfullname, dbtype}));
		}
		/// <summary>
		/// The key is "typeId" with a capital I, spelled exactly as the parameter is.
		/// </summary>
		public void GetAutoPrintInfo(string typeId, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			base.Invoke<Carpa.Collections.IHashObject>("GetAutoPrintInfo", new Carpa.Collections.HashObject(new string[]{"typeId"}, new object[]{typeId}), onSuccess, null);
		}
		public Carpa.Collections.IHashObject GetAutoPrintInfo(string typeId)
		{
			return base.Invoke<Carpa.Collections.IHashObject>("GetAutoPrintInfo", new Carpa.Collections.HashObject(new string[]{"typeId"}, new object[]{typeId}));
		}
		/// <summary>
		/// GetRepairAutoInfo and GetDepartment forward a hash object built by the caller, whole,
		/// under the single key "obj"; its inner fields are whatever the caller put in.
		/// </summary>
		public void GetRepairAutoInfo(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			base.Invoke<Carpa.Collections.IHashObject>("GetRepairAutoInfo", new Carpa.Collections.HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
		}
		public Carpa.Collections.IHashObject GetRepairAutoInfo(Carpa.Collections.IHashObject obj)
		{
			return base.Invoke<Carpa.Collections.IHashObject>("GetRepairAutoInfo", new Carpa.Collections.HashObject(new string[]{"obj"}, new object[]{obj}));
		}
		public void GetDepartment(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			base.Invoke<Carpa.Collections.IHashObject>("GetDepartment", new Carpa.Collections.HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
		}
		public Carpa.Collections.IHashObject GetDepartment(Carpa.Collections.IHashObject obj)
		{
			return base.Invoke<Carpa.Collections.IHashObject>("GetDepartment", new Carpa.Collections.HashObject(new string[]{"obj"}, new object[]{obj}));
		}
		/// <summary>
		/// Mixes an int (billtype) and a string (contrlName) in one HashObject, and the bool answer
		/// arrives only through onSuccess.
		/// </summary>
		public void IfReGetBillCode(int billtype, string contrlName, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("IfReGetBillCode", new Carpa.Collections.HashObject(new string[]{"billtype", "contrlName"}, new object[]{billtype, contrlName}), onSuccess, null);
		}
		/// <summary>
		/// GetNewBillCode and Refresh both send a whole bill hash object under key "bill" and
		/// receive a hash object back through the callback.
		/// </summary>
		public void GetNewBillCode(Carpa.Collections.IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			base.Invoke<Carpa.Collections.IHashObject>("GetNewBillCode", new Carpa.Collections.HashObject(new string[]{"bill"}, new object[]{bill}), onSuccess, null);
		}
		/// <summary>
		/// Getemployee yields an IList, while GetDepartment takes the same "obj" key but yields a
		/// hash object.
		/// </summary>
		public void Getemployee(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			base.Invoke<System.Collections.IList>("Getemployee", new Carpa.Collections.HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
		}
		/// <summary>
		/// billdate goes out as a string here, whereas VisitServiceProxy.GetBillCode sends a
		/// DateTime.
		/// </summary>
		public void GetVipDetail(string vipcardcode, string billdate, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			base.Invoke<Carpa.Collections.IHashObject>("GetVipDetail", new Carpa.Collections.HashObject(new string[]{"vipcardcode", "billdate"}, new object[]{vipcardcode, billdate}), onSuccess, null);
		}
		public Carpa.Collections.IHashObject GetVipDetail(string vipcardcode, string billdate)
		{
			return base.Invoke<Carpa.Collections.IHashObject>("GetVipDetail", new Carpa.Collections.HashObject(new string[]{"vipcardcode", "billdate"}, new object[]{vipcardcode, billdate}));
		}
		/// <summary>
		/// SaveData has no returning overload, so its IList result reaches the caller only via
		/// onSuccess.
		/// </summary>
		public void SaveData(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			base.Invoke<System.Collections.IList>("SaveData", new Carpa.Collections.HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
		}
		public void GetAtype(string usercode, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			base.Invoke<Carpa.Collections.IHashObject>("GetAtype", new Carpa.Collections.HashObject(new string[]{"usercode"}, new object[]{usercode}), onSuccess, null);
		}
		public Carpa.Collections.IHashObject GetAtype(string usercode)
		{
			return base.Invoke<Carpa.Collections.IHashObject>("GetAtype", new Carpa.Collections.HashObject(new string[]{"usercode"}, new object[]{usercode}));
		}
		public void Refresh(Carpa.Collections.IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			base.Invoke<Carpa.Collections.IHashObject>("Refresh", new Carpa.Collections.HashObject(new string[]{"bill"}, new object[]{bill}), onSuccess, null);
		}
		/// <summary>
		/// SearchExpOrCom sends filterStr and ntype as strings and yields an IList, in both the
		/// callback and returning forms.
		/// </summary>
		public void SearchExpOrCom(string filterStr, string ntype, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			base.Invoke<System.Collections.IList>("SearchExpOrCom", new Carpa.Collections.HashObject(new string[]{"filterStr", "ntype"}, new object[]{filterStr, ntype}), onSuccess, null);
		}
		public System.Collections.IList SearchExpOrCom(string filterStr, string ntype)
		{
			return base.Invoke<System.Collections.IList>("SearchExpOrCom", new Carpa.Collections.HashObject(new string[]{"filterStr", "ntype"}, new object[]{filterStr, ntype}));
		}
	}
}
