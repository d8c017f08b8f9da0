using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.BillCodeSet.Proxy
{
	public class BusinessFlowServiceProxy : PageServiceProxy
	{
		public BusinessFlowServiceProxy() : base("CarpaServer/CarpaServer.BillCodeSet.BusinessFlowService.ajax"){}
		
		/// <summary>
		/// The key "FVchTypeNo" must match the server parameter name exactly.
		/// </summary>
		public void IfNotChecked(string FVchTypeNo, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("IfNotChecked", new HashObject(new string[]{"FVchTypeNo"}, new object[]{FVchTypeNo}), onSuccess, null);
		}
		
		/// <summary>
		/// All nine values go out by name, and the five inputName slots are sent even when empty.
		/// </summary>
		public void SetFlowLevelInfo(int VchRec, int Inputn, string inputName1, string inputName2, string inputName3, string inputName4, string inputName5, string EtypeID, string sMode, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("SetFlowLevelInfo", new HashObject(new string[]{"VchRec", "Inputn", "inputName1", "inputName2", "inputName3", "inputName4", "inputName5", "EtypeID", "sMode"}, new object[]{VchRec, Inputn, inputName1, inputName2, inputName3, inputName4, inputName5, EtypeID, sMode}), onSuccess, null);
		}

		/// <summary>
		/// The audit flow of the bill type (vchrec) kept under mode ("VS", "IS"), one row per record.
		/// </summary>
		public void GetBusinessFlow(string vchrec, string mode, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			Invoke<System.Collections.IList>("GetBusinessFlow", new HashObject(new string[]{"vchrec", "mode"}, new object[]{vchrec, mode}), onSuccess, null);
		}

		public System.Collections.IList GetBusinessFlow(string vchrec, string mode)
		{
			return Invoke<System.Collections.IList>("GetBusinessFlow", new HashObject(new string[]{"vchrec", "mode"}, new object[]{vchrec, mode}));
		}

		/// <summary>
		/// Saves the audit flow of a bill type (data: vchrec, the levels' inputnames, hightaudit,
		/// audittype, etypeid, smode).
		/// </summary>
		public void SetBusinessFlow(IHashObject data)
		{
			Invoke("SetBusinessFlow", new HashObject(new string[]{"data"}, new object[]{data}));
		}

		/// <summary>
		/// Saves the condition of one advanced audit level (the level's button holds it).
		/// </summary>
		public void SaveConditon(IHashObject condition, WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("SaveConditon", new HashObject(new string[]{"condition"}, new object[]{condition}), onSuccess, null);
		}

		/// <summary>
		/// Deletes the advanced audit settings of the bill type (vchtype) from the level on.
		/// </summary>
		public void DeleteHightData(int level, int vchtype, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("DeleteHightData", new HashObject(new string[]{"level", "vchtype"}, new object[]{level, vchtype}), onSuccess, null);
		}

		/// <summary>
		/// The condition of an advanced audit level of the bill type (its conditiontext).
		/// </summary>
		public IHashObject GetHightAudion(int vchtype, int level)
		{
			return Invoke<IHashObject>("GetHightAudion", new HashObject(new string[]{"vchtype", "level"}, new object[]{vchtype, level}));
		}

		/// <summary>
		/// Whether drafts of the bill type (data: szmode, the index table; vchtype) still wait for
		/// their audit.
		/// </summary>
		public bool HasAuditDraft(IHashObject data)
		{
			return Invoke<bool>("HasAuditDraft", new HashObject(new string[]{"data"}, new object[]{data}));
		}

		/// <summary>
		/// How many bills of the bill type wait for an advanced audit.
		/// </summary>
		public int GetHightCount(int vchtype)
		{
			return Invoke<int>("GetHightCount", new HashObject(new string[]{"vchtype"}, new object[]{vchtype}));
		}

		public void GetHightCount(int vchtype, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("GetHightCount", new HashObject(new string[]{"vchtype"}, new object[]{vchtype}), onSuccess, null);
		}

		/// <summary>
		/// Whether goods applications still wait for their audit.
		/// </summary>
		public bool CheckLevelApplyGoods()
		{
			return Invoke<bool>("CheckLevelApplyGoods", new HashObject());
		}

		/// <summary>
		/// Whether bills of the bill type (vchtype, in the index table szmode) wait for an audit of
		/// the level (-1: any level).
		/// </summary>
		public bool CheckLevel(int level, string szmode, string vchtype)
		{
			return Invoke<bool>("CheckLevel", new HashObject(new string[]{"level", "szmode", "vchtype"}, new object[]{level, szmode, vchtype}));
		}
	}
}
