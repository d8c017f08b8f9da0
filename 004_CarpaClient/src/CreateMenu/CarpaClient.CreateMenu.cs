/*
 * Menu entry classes derived from BaseMenu, each overriding ExecuteCreatPage to open one report or
 * query page. Most first show a modal condition dialog, such as InputBasePageAction, the
 * TcBasePageAction product selector or a VIP query-condition action. An Ok handler then turns that
 * dialog's result into the page's PageParams, adds the current user id and fixed values, and opens
 * the page with ExecuteMDI. The other classes open their page directly, sometimes after copying
 * ExecuteParam into PageParams, checking an operator limit or checking the iniover system value.
 * The classes share no state apart from static client data such as UserInfo, SysData and SysCon.
 */
using CarpaClientScheme;
using CarpaClientScheme.Input;
using CarpaClient.Report;
using System.Collections.Generic;
using System;
using Galbenia.Windows.Common;
using CarpaServer.Report.Proxy;
using CarpaClient;
using SelneFen.Report;
namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// Opens SaleTypeConstruePtype after a single-row input dialog. It differs from
	/// TSaleTypeConstrue_Etype below only in its Units list, the stattype value 0, and setting
	/// ptypeid rather than etypeid.
	/// </summary>
	internal class TSaleTypeConstrue_Ptype : BaseMenu
	{	
		public override void ExecuteCreatPage()
		{
			InputBasePageAction action = new InputBasePageAction();
			InputMode mode = new InputMode();
			mode.DataMode = InputDataMode.单选行;
			// Units gets 往来单位, 经手人 and 仓库, while Lable lists all five units including 日期 and 商品;
			// the Etype variant has 商品 in Units in place of 经手人.
			mode.Units.Add(InputUnit.往来单位);
			mode.Units.Add(InputUnit.经手人);
			mode.Units.Add(InputUnit.仓库);
			mode.BillMode = InputBillMode.指定单据;
			mode.Lable.Add(InputUnit.日期);
			mode.Lable.Add(InputUnit.往来单位);
			mode.Lable.Add(InputUnit.经手人);
			mode.Lable.Add(InputUnit.仓库);
			mode.Lable.Add(InputUnit.商品);
			action.PageParams["mode"] = mode;
			// The handler is registered before ExecuteModal. It writes into action.result itself,
			// adding stattype, a fixed "00000" id and the user under the key operatorid, then uses
			// that object as the report's parameters.
			action.Form.Ok += (sender1, e1) => {
				var inputResults = action.result;
				inputResults["stattype"] = 0;
				inputResults["ptypeid"] = "00000";
				inputResults["operatorid"] = CarpaClient.UserInfo.UserID;
				new SaleTypeConstruePtype() { PageParams = inputResults }.ExecuteMDI();
			};
			
			action.ExecuteModal();
		}
	}
	
	/// <summary>
	/// Twin of TSaleTypeConstrue_Ptype that opens SaleTypeConstrueEtype.
	/// </summary>
	internal class TSaleTypeConstrue_Etype : BaseMenu
	{
		public override void ExecuteCreatPage()
		{
			InputBasePageAction action = new InputBasePageAction();
			InputMode mode = new InputMode();
			mode.DataMode = InputDataMode.单选行;
			mode.Units.Add(InputUnit.商品);
			mode.Units.Add(InputUnit.往来单位);
			mode.Units.Add(InputUnit.仓库);
			mode.BillMode = InputBillMode.指定单据;
			mode.Lable.Add(InputUnit.日期);
			mode.Lable.Add(InputUnit.往来单位);
			mode.Lable.Add(InputUnit.经手人);
			mode.Lable.Add(InputUnit.仓库);
			mode.Lable.Add(InputUnit.商品);
			action.PageParams["mode"] = mode;
			action.Form.Ok += (sender1, e1) => {
				var inputResults = action.result;
				// stattype 1 here versus 0 in the Ptype variant, with the fixed "00000" placed
				// under etypeid.
				inputResults["stattype"] = 1;
				inputResults["etypeid"] = "00000";
				inputResults["operatorid"] = CarpaClient.UserInfo.UserID;
				new SaleTypeConstrueEtype() { PageParams = inputResults }.ExecuteMDI();
			};
			
			action.ExecuteModal();
		}
	}
	
	/// <summary>
	/// Opens SaleZxPtype after a dialog that offers only 仓库, with 日期 and 仓库 as labels.
	/// </summary>
	internal class TSaleZX_Ptype : BaseMenu
	{
		public override void ExecuteCreatPage()
		{
			
			// cmode is read from ExecuteParam when the menu runs and captured by the Ok handler.
			// ToUpper is called on it there, so "btcmode" must be present, and a lower-case "u" is
			// treated the same as "U".
			string cmode = ExecuteParam.GetValue<string>("btcmode");
			
			InputBasePageAction action = new InputBasePageAction();
			
			InputMode mode = new InputMode();
			mode.DataMode = InputDataMode.单选行;
			mode.Units.Add(InputUnit.仓库);
			mode.BillMode = InputBillMode.指定单据;
			mode.Lable.Add(InputUnit.日期);
			mode.Lable.Add(InputUnit.仓库);
			
			action.PageParams["mode"] = mode;
			action.Form.Ok += (sender1, e1) => {
				var inputResults = action.result;
				inputResults["btcmode"] = cmode.ToUpper(); 
				// For example, btcmode "U" selects SysData.UnSaleName, while any other value, such
				// as "F", selects FullSaleName.
				inputResults["configmode"] = inputResults.GetValue<string>("btcmode") == "U" ? CarpaClient.SysData.UnSaleName : CarpaClient.SysData.FullSaleName;
				// If the selected name is null or empty, configmode falls back to "E".
				if(string.IsNullOrEmpty(inputResults.GetValue<string>("configmode")))
				{
					inputResults["configmode"] = "E";
				}
				// The discount percent follows the same "U" test, pairing UnSaleDiscountPercent
				// with UnSaleName and FullSaleDiscountPercent with FullSaleName.
				inputResults["discountpercent"] = inputResults.GetValue<string>("btcmode") == "U" ? CarpaClient.SysData.UnSaleDiscountPercent : CarpaClient.SysData.FullSaleDiscountPercent;
				// This page receives the user under "operator", not "operatorid" as in the
				// SaleTypeConstrue pages.
				inputResults["operator"] = CarpaClient.UserInfo.UserID;
				new SaleZxPtype() { PageParams = inputResults }.ExecuteMDI();
			};
			
			action.ExecuteModal();
		}
	}
	
	/// <summary>
	/// Opens PkuCunListPtype without any dialog, building every parameter in code.
	/// </summary>
	internal class TPkuCunList_Ptype : BaseMenu
	{
		public override void ExecuteCreatPage()
		{
			Carpa.Collections.IHashObject ParamDict = new Carpa.Collections.HashObject();
            Carpa.Collections.HashObject userparams = new Carpa.Collections.HashObject();
            // userparams is sent only to the proxy call below, to fetch this user's default
            // warehouse with isstop 0.
            userparams["operatorid"] = CarpaClient.UserInfo.UserID;
            userparams["isstop"] = 0;
            CarpaServer.Report.Proxy.PkuCunListPtypeServiceProxy rep = new CarpaServer.Report.Proxy.PkuCunListPtypeServiceProxy();
            string os = rep.GetVchDefaultBillKtype(userparams);
            ParamDict["ptypeid"] = "00000";
            // When os is empty, ktypeid stays empty and kfullname gets the fixed text "全部仓库".
            // Otherwise kfullname is fetched with GetBaseInfoCacheKeyValue for the "ktype" entry
            // with that id.
            ParamDict["ktypeid"] = os != string.Empty ? os : string.Empty;
            // The (object) cast gives both branches of the conditional a common type.
            ParamDict["kfullname"] = os == string.Empty ? "全部仓库" : (object)CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ParamDict["ktypeid"].ToString(), "kfullname");
            ParamDict["period"] = string.Empty;
            ParamDict["pricemode"] = 1;
            ParamDict["ucode"] = 0;
            ParamDict["operator"] = CarpaClient.UserInfo.UserID;
			PkuCunListPtype ret = new PkuCunListPtype();
			// nPubPrice comes from GetPubPriceByLimit on the new page when SysConUserPrice is set,
			// and is 1 otherwise. It is assigned before ExecuteMDI opens the page.
			if (CarpaClient.SysCon.SysConUserPrice)
			{
                ret.nPubPrice = ret.GetPubPriceByLimit();
			}
			else
			{
                ret.nPubPrice = 1;
			}
			ret.PageParams = ParamDict;
            List<InputUnit> ls = new List<InputUnit>();
            ls.Add(InputUnit.仓库);
            // The "lable" list holds only 仓库.
            ret.PageParams["lable"] = ls;
            ret.ExecuteMDI();
		}
	}
	
	/// <summary>
	/// Lets the user pick one product, then opens OneBuyAnaly for it.
	/// </summary>
	internal class TfrmOneBuyAnaly : BaseMenu
	{
		
		public override void ExecuteCreatPage()
		{
			// If Limit returns false for 237 and 查询, the method returns without showing the
			// selector or the report.
			if (!CarpaClient.Common.LimitUtils.Limit(237, CarpaServer.Common.Proxy.OperatorLimit.查询, 1))
            {
                return;
            }
			
			CarpaClient.Tc.TcBasePageAction _ptypesAction = new CarpaClient.Tc.TcBasePageAction();
			// The selector editor is handed to the dialog through Form.Tag. Its Mode is the
			// "ptype"/"ptype" selector from GraspSelectorManager, cloned here, with 单选 added to
			// its Units.
			GraspControls.GraspXWSelectorEdit ptypexw = new GraspControls.GraspXWSelectorEdit();
			ptypexw.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector("ptype", "ptype").Clone(); 
			ptypexw.Mode.Units.Add(GraspControls.Tc.SelectorUnit.单选);
			ptypexw.TypeName = "ptype";
			ptypexw.ModeName = "ptype";
			_ptypesAction.Form.Tag = ptypexw;			
            // These PageParams configure the selector dialog: base type "p", parid "00000", flag
            // and havqty false, and modename "ptype".
            _ptypesAction.PageParams["basetype"] = "p";
            _ptypesAction.PageParams["parid"] = "00000";
            _ptypesAction.PageParams["flag"] = false;
            _ptypesAction.PageParams["havqty"] = false;
            _ptypesAction.PageParams["modename"] = "ptype";
            _ptypesAction.ExecuteModal();
			
			 _ptypesAction.Form.Ok += (sender1, e1) => {
                // The picked rows come from ReturnRowDataList on the form's Action cast to
                // TcBasePageAction. Only the first row's ptypeid and pfullname are used, and the
                // report gets period "13" and the current user.
                Carpa.Collections.IHashObjectList pro = ((CarpaClient.Tc.TcBasePageAction)_ptypesAction.Form.Action).ReturnRowDataList;
                CarpaClient.Report.OneBuyAnaly _frmgoodsanalysis = new CarpaClient.Report.OneBuyAnaly();
				
				_frmgoodsanalysis.PageParams["ptypeid"] = pro[0].GetValue<string>("ptypeid").ToString(); 
				_frmgoodsanalysis.PageParams["pfullname"] = pro[0].GetValue<string>("pfullname").ToString();
				_frmgoodsanalysis.PageParams["period"] = "13";
                _frmgoodsanalysis.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                _frmgoodsanalysis.ExecuteMDI();
             };
		}
	}
	
	/// <summary>
	/// Same flow as TfrmOneBuyAnaly, but it opens OneWareAnaly.
	/// </summary>
	internal class TfrmOneWareAnaly : BaseMenu
	{
		
		public override void ExecuteCreatPage()
		{
			if (!CarpaClient.Common.LimitUtils.Limit(237, CarpaServer.Common.Proxy.OperatorLimit.查询, 1))
            {
                return;
            }
			
			CarpaClient.Tc.TcBasePageAction _ptypesAction = new CarpaClient.Tc.TcBasePageAction();
			GraspControls.GraspXWSelectorEdit ptypexw = new GraspControls.GraspXWSelectorEdit();
			// Unlike TfrmOneBuyAnaly, there is no Clone call. ModeName is "pdisplaystopmode", and
			// only basetype is passed to the dialog.
			ptypexw.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector("ptype", "ptype");
			ptypexw.Mode.Units.Add(GraspControls.Tc.SelectorUnit.单选);
			ptypexw.TypeName = "ptype";
			ptypexw.ModeName = "pdisplaystopmode";
			_ptypesAction.Form.Tag = ptypexw;			
            _ptypesAction.PageParams["basetype"] = "p";
            _ptypesAction.ExecuteModal();
			
			 _ptypesAction.Form.Ok += (sender1, e1) => {
                Carpa.Collections.IHashObjectList pro = ((CarpaClient.Tc.TcBasePageAction)_ptypesAction.Form.Action).ReturnRowDataList;
                CarpaClient.Report.OneWareAnaly _frmgoodsanalysis = new CarpaClient.Report.OneWareAnaly();
				_frmgoodsanalysis.PageParams["ptypeid"] = pro[0].GetValue<string>("ptypeid").ToString(); 
				_frmgoodsanalysis.PageParams["pfullname"] = pro[0].GetValue<string>("pfullname").ToString();
				_frmgoodsanalysis.PageParams["period"] = "13";
                _frmgoodsanalysis.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                _frmgoodsanalysis.ExecuteMDI();
             };
		}
	}
	
	/// <summary>
	/// Shows a dialog whose mode has only the 部门 label and no Units, then opens FeeDistribute.
	/// </summary>
	internal class Tfyfb : BaseMenu
	{	
		public override void ExecuteCreatPage()
		{
			InputBasePageAction action = new InputBasePageAction();
			InputMode mode = new InputMode();
			mode.DataMode = InputDataMode.单选行;
			
			mode.Lable.Add(InputUnit.部门);
			action.PageParams["mode"] = mode;
			action.ExecuteModal();
			action.Form.Ok += (inputsender, inpute) => {
				var inputResults = action.result;
				CarpaClient.Report.FeeDistribute feeDistribute = new CarpaClient.Report.FeeDistribute();
			
				// The dialog's results are copied into FeeDistribute's PageParams first, then the
				// menu's ExecuteParam is copied into the same collection.
				inputResults.CopyTo(feeDistribute.PageParams);
				ExecuteParam.CopyTo(feeDistribute.PageParams);
				feeDistribute.ExecuteMDI();
			};
		}
	}
	
	/// <summary>
	/// Opens AccountYearFee directly with no parameters.
	/// </summary>
	internal class TAccountYearFee : BaseMenu
	{
		public override void ExecuteCreatPage()
		{
			CarpaClient.Report.AccountYearFee f = new CarpaClient.Report.AccountYearFee();	
			f.ExecuteMDI();
		}
	}
	
	internal class TAccountCashBank : BaseMenu
	{
		public override void ExecuteCreatPage()
		{
			CarpaClient.Report.AccountCashBank accountCashBank = new CarpaClient.Report.AccountCashBank();
			// ExecuteParam is copied in first so that the cmode test below can read it from
			// PageParams.
			ExecuteParam.CopyTo(accountCashBank.PageParams);
			
			// The comparison is case-sensitive, so only exactly "t" triggers the iniover check
			// before the page opens.
			if (accountCashBank.PageParams.GetValue<string>("cmode") == "t")
			{
				// CheckError receives whether the iniover system value reads "0", along with the
				// message to show.
				Galbenia.Windows.Common.UIUtils.CheckError(CarpaClient.SysData.GetSysData("iniover").ToString() == "0", "尚在期初，开账前不能查看。");
			}
			
			accountCashBank.ExecuteMDI();
		}
	}
		
	internal class TAccountZCFZPHB : BaseMenu
	{
		public override void ExecuteCreatPage()
		{
			// Same pattern as TAccountCashBank, but the iniover check runs when cmode is "a".
			SelneFen.Report.BalanceSheet balanceSheet = new BalanceSheet();

			ExecuteParam.CopyTo(balanceSheet.PageParams);
			
			if (balanceSheet.PageParams.GetValue<string>("cmode") == "a")
			{
				Galbenia.Windows.Common.UIUtils.CheckError(CarpaClient.SysData.GetSysData("iniover").ToString() == "0", "尚在期初，开账前不能查看。");
			}
			
			balanceSheet.ExecuteMDI();
		}
	}
	
	internal class TVipCardConsumeQuery : BaseMenu
	{
		public override void ExecuteCreatPage()
		{
			CarpaClient.Other.VipCard.VipQueryCond_WithVIPTypeAction actionCond = new CarpaClient.Other.VipCard.VipQueryCond_WithVIPTypeAction();
			// CondType 11 is passed to the condition dialog. The VIP menus below differ mainly in
			// this value, the dialog class and the extra keys they add.
			actionCond.PageParams["CondType"] = 11;
			
			actionCond.ExecuteModal();
			actionCond.Form.Ok += (sender1, e1) => {
				Carpa.Collections.IHashObject pams = actionCond.result;
				CarpaClient.Other.VipCard.VipConsumeQuery vipConsumeQuery = new CarpaClient.Other.VipCard.VipConsumeQuery();
				// The dialog's result becomes the page's parameters, with mode "S" and the user
				// under "userid" added.
				vipConsumeQuery.PageParams = pams;
				vipConsumeQuery.PageParams["mode"] = "S";
                vipConsumeQuery.PageParams["userid"] = CarpaClient.UserInfo.UserID;
				vipConsumeQuery.ExecuteMDI();
			};
		}
	}
	
	
	internal class TVIPValueManagement : BaseMenu
	{
		public override void ExecuteCreatPage()
		{
			CarpaClient.Other.VipCard.VipQueryCond_WithVIPTypeAction actionCond = new CarpaClient.Other.VipCard.VipQueryCond_WithVIPTypeAction();
			// CondType 12 is used here, and the page gets mode "M", empty begindate and enddate,
			// and userid.
			actionCond.PageParams["CondType"] = 12;
			
			actionCond.ExecuteModal();
			actionCond.Form.Ok += (sender1, e1) => {
				Carpa.Collections.IHashObject pams = actionCond.result;
				CarpaClient.Other.VipCard.VipValueManagement vipValueManagement = new CarpaClient.Other.VipCard.VipValueManagement();
				vipValueManagement.PageParams = pams;
				
				vipValueManagement.PageParams["mode"] = "M";
				vipValueManagement.PageParams["begindate"] = "";
				vipValueManagement.PageParams["enddate"] = "";
                vipValueManagement.PageParams["userid"] = CarpaClient.UserInfo.UserID;
				
				vipValueManagement.ExecuteMDI();
				
			};
		}
	}
	
	internal class TVipstaic : BaseMenu
	{
		public override void ExecuteCreatPage()
		{
			CarpaClient.Other.VipCard.VipQueryCondAction actionCond = new CarpaClient.Other.VipCard.VipQueryCondAction();
			actionCond.PageParams["CondType"] = 0;
			
			actionCond.ExecuteModal();
			actionCond.Form.Ok += (sender1, e1) => {
				Carpa.Collections.IHashObject pams = actionCond.result;
                // The user id is written into the result before it is assigned as
                // VipConsumeAnalyse's parameters.
                pams["userid"] = CarpaClient.UserInfo.UserID;
                
				CarpaClient.Other.VipCard.VipConsumeAnalyse vipConsumeAnalyse = new CarpaClient.Other.VipCard.VipConsumeAnalyse();
				vipConsumeAnalyse.PageParams = pams;
				
				vipConsumeAnalyse.ExecuteMDI();
				
			};
		}
	}
	
	
	internal class TVipCardQryPay : BaseMenu
	{
		public override void ExecuteCreatPage()
		{
			CarpaClient.Other.VipCard.VipQueryCondAction actionCond = new CarpaClient.Other.VipCard.VipQueryCondAction();
			// CondType 1, and no user id is added to the result.
			actionCond.PageParams["CondType"] = 1;
			
			actionCond.ExecuteModal();
			actionCond.Form.Ok += (sender1, e1) => {
				Carpa.Collections.IHashObject pams = actionCond.result;
				CarpaClient.Other.VipCard.VipQueryPay vipQueryPay = new CarpaClient.Other.VipCard.VipQueryPay();
				vipQueryPay.PageParams = pams;
				
				vipQueryPay.ExecuteMDI();
				
			};
		}
	}
	
	
	internal class TfrmVipCardPayManger : BaseMenu
	{
		public override void ExecuteCreatPage()
		{
			// This uses the SelneFen VipCardQueryAction with CondType 0.
			SelneFen.Other.VipCard.VipCardQueryAction actionCond = new SelneFen.Other.VipCard.VipCardQueryAction();
			actionCond.PageParams["CondType"] = 0;
			
			actionCond.ExecuteModal();
			actionCond.Form.Ok += (sender1, e1) => {
				Carpa.Collections.IHashObject pams = actionCond.result;
				CarpaClient.Other.VipCard.VipCardPayManger vipCardPayManger = new CarpaClient.Other.VipCard.VipCardPayManger();
				vipCardPayManger.PageParams = pams;
				
				vipCardPayManger.ExecuteMDI();
				
			};
		}
	}
	
	internal class TVipQryBirthday : BaseMenu
	{
		public override void ExecuteCreatPage()
		{
			CarpaClient.Other.VipCard.VipQueryCondDaysAction actionCond = new CarpaClient.Other.VipCard.VipQueryCondDaysAction();
			actionCond.ExecuteModal();
			actionCond.Form.Ok += (sender1, e1) => {
				// This dialog's values are read from resultObj, not result as in the other VIP
				// menus.
				Carpa.Collections.IHashObject pams = actionCond.resultObj;
                pams["userid"] = CarpaClient.UserInfo.UserID;
                
				CarpaClient.Other.VipCard.VipQryBirthday vipQryBirthday = new CarpaClient.Other.VipCard.VipQryBirthday();
				vipQryBirthday.PageParams = pams;
				
				vipQryBirthday.ExecuteMDI();
				
			};
		}
	}
	
	/// <summary>
	/// VipUpdateQueryExt and, below, AccountBusiness open directly with no parameters.
	/// </summary>
	internal class TVipQryUpdate : BaseMenu
	{
		public override void ExecuteCreatPage()
		{
			CarpaClient.Other.VipCard.VipUpdateQueryExt vipUpdateQueryExt = new CarpaClient.Other.VipCard.VipUpdateQueryExt();
			vipUpdateQueryExt.ExecuteMDI();
				
		}
	}
	
	internal class TAccountJYQK : BaseMenu
	{
		public override void ExecuteCreatPage()
		{
			CarpaClient.Report.AccountBusiness accountBusiness = new AccountBusiness();
			accountBusiness.ExecuteMDI();
		}
	}
	
	internal class TRetailQuery_Ptype : BaseMenu
	{
		public override void ExecuteCreatPage()
		{
			InputBasePageAction action = new InputBasePageAction();
			// The dialog's product editor is switched to the "palltypemode" selector before the
			// dialog is shown.
			action.Form.Ptype.ModeName = "palltypemode";
			
			InputMode mode = new InputMode();
			mode.DataMode = InputDataMode.单选行;
			mode.Units.Add(InputUnit.商品);
			mode.Lable.Add(InputUnit.日期);
			mode.Lable.Add(InputUnit.商品);
			
			action.PageParams["mode"] = mode;//传入输入框的模式
			action.Form.Ok += (sender1, e1) => {
				ResaleGoodsQuery  inputResult = new ResaleGoodsQuery();
				Carpa.Collections.IHashObject locPageParam = action.result;
				
				locPageParam.CopyTo(inputResult.PageParams);
				// If no product was chosen, ptypeid defaults to "00000".
				string ptypeid = inputResult.PageParams.GetValue<string>("ptypeid", "00000");
				// Drops the last five characters of the id. For example, "0000100002" (length 10)
				// gives "00001", while "00001" (length 5, not above 5) gives "00000".
				string goodstype = (ptypeid.Length > 5 ? ptypeid.Substring(0, ptypeid.Length - 5) : "00000");
				// fptypeid keeps the full chosen id, while ptypeid is replaced by the shortened
				// one.
				inputResult.PageParams["fptypeid"] = ptypeid;
				inputResult.PageParams["ptypeid"] = goodstype;
				inputResult.PageParams["operator"] = CarpaClient.UserInfo.UserID; 

				inputResult.ExecuteMDI();
				
			};
			action.ExecuteModal();
		}
	}
}
