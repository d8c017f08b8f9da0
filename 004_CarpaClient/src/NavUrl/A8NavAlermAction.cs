/*
 * Handles clicks on the alarm navigation panel. Each clickable label carries an index in its Tag,
 * is checked against the hidden permission field h<index>, and opens a report page with parameters
 * built by one of the private Get helpers. Most pages open through ActionFormEvent.doExecuteMDI
 * with the form as owner, while the order lists set PageParams on the created action and call
 * ExecuteMDI directly. On load, when alarm lights are enabled, one GetHit request returns items
 * whose hittype names a button, and those buttons get the hit icon.
 */
namespace CarpaClient.NavUrl
{
	using System;
	using System.Collections;
	using System.Windows;
	using Carpa.Collections;
	using Carpa.Net;
	using Galbenia.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using Galbenia.Windows.Common;
	using CarpaServer.NavUrl.Proxy;
	using CarpaClient.Account;
	using CarpaClient.Plug;
	using CarpaClient.Stock;
	using CarpaClient.Vch;


	// 自定义导航栏第三步的 Action 模块
	public class A8NavAlermAction : PageAction<A8NavAlermForm, A8NavAlermServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize ();
		}

		/// <summary>
		/// 往来对账查询参数
		/// </summary>
		/// <returns></returns>
		private IHashObject GetARAPqueryParams()
		{
			// Receivable and payable queries share this set. Dates run from the month's first day
			// to the current date, only the user's StypeID narrows it, and the other filters are
			// empty.
			var param = new HashObject ();
			param ["qx1"] = "";
			param ["qx2"] = "";
			param ["startdate"] = SysData.MothFirstDay;
            param["enddate"] = SysData.CruDate;
			param ["BTypeID"] = "";
			param ["ETypeID"]="";
			param["STypeID"] = UserInfo.StypeID;
			param["BillCode"] = "";
			param["comment"] = "";
			param["explain"] = "";
			param["ntype"] = "1";
			param["billtype"] = "";
			param["pageno"] = -1;
			param["IncludeQc"] =0;
			return param;
		}

		/// <summary>
		///  库存报警查询参数 flag 为1 低库存 为2 正库存
		/// </summary>
		/// <returns></returns>
		private IHashObject GetSotckAlermParams(int flag)
		{
			var param = new HashObject ();
			param["ktypeid"] = "00000";
			param["etypeid"] = "";
			param["numvalue"] = 0;
			param["ptypeid"] = "";
			param["usercode"] = "";
			param["fullname"] = "";
			param["kname"] = "全部仓库";
			// Only flag 2 takes this branch (ntype 2, rtype 1). Any other value, including the 1
			// passed by case 2, gives ntype 3 and rtype 3. The ktypeid, kname and numvalue 0 are
			// the same in both branches.
			if (flag == 2) {
				param["ntype"] = 2;
				param["rtype"] = 1;
			} else {
				param["ntype"] = 3;
				param["rtype"] = 3;
			}
			return param;
		}
		
		/// <summary>
		///  订单查询参数
		/// </summary>
		/// <returns></returns>
		private IHashObject GetOrderParams(string type)
		{
			// type is the caller's "sale" or "buy". The second range starts at the month's first
			// day and has an empty enddate1, and day is 0.
			var param = new HashObject ();
			param ["startdate"] = SysData.MothFirstDay;
            param["enddate"] = SysData.CruDate;
			param ["type"] = type;
			param ["startdate1"] = SysData.MothFirstDay;
			param ["enddate1"] = "";
			param ["dealbtypeid"]="";
			param["etypeid"] = "";
			param["billCode"] = "";
			param["comment"] = "";
			param["day"] = 0;
			param["stypeid"] = UserInfo.StypeID;
			return param;
		}
		
		/// <summary>
		///  进销情况查询参数
		/// </summary>
		/// <returns></returns>
		private IHashObject GetJxqcx()
		{
			var param = new HashObject ();
			param ["ptypeid"] = "";
			param ["ktypeid"] = "";
			param ["stypeid"] = UserInfo.StypeID;
			// ifstype is sent as the text "true" or "false", not as a boolean. Cases 6 and 7 both
			// use this same set.
			param ["ifstype"] = (SysData.IfSType) ? "true" : "false" ;
			param ["ntype"] = 0;
			param ["ts"] =  0;
			return param;
		}
		
		/// <summary>
		///  出入库情况查询参数
		/// </summary>
		/// <returns></returns>
		private IHashObject GetStockCqcx(int cxtype)
		{
			// Unlike the other sets, both date pairs start at SysData.MonthProcDate. cxtype
			// becomes ntype: case 9 passes 1 and case 10 passes 2.
			var param = new HashObject ();
			param["OperatorId"] = UserInfo.UserID;
			param["etypeid"] = "";
			param["ktypeid"] = "";
			param["btypeid"] = "";
			param["stypeid"] = UserInfo.StypeID;
			param["startdate"] = SysData.MonthProcDate;
			param["enddate"] = SysData.CruDate;
			param["qx1"] = SysData.MonthProcDate;
			param["qx2"] = SysData.CruDate;
			param["billtype"] = "";
			param["BillCode"] = "";
			param["ntype"] = cxtype;
			return param;
		}





		internal void showQueryPage(object sender, EventArgs e)
		{
			// The Tag must convert to an int. It selects both the hidden field h<Tag> that holds
			// the permission flag and the case below, and the label text names the permission in
			// the error message. A Tag with no case, such as 8, opens nothing after the check.
			var lb = (Label)sender;
			int index = Convert.ToInt32(lb.Tag);
			string limitName = lb.Text;
            var h = Convert.ToBoolean(Form.GetControl<HiddenField>("h" + index).Value);
            if (!h)
                UIUtils.CheckError(true, string.Format("您没有{0}的权限",limitName));
            switch (index)
            {
                case 0: //应收帐款查询
                    var param = new ActionFormEvent();
                    param.doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(OutDateGetDetailAction)), GetARAPqueryParams(), Form);
                    break;
                case 1: //应付帐款查询
                    var param1 = new ActionFormEvent();
                    param1.doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(OutDatePayDetailAction)), GetARAPqueryParams(), Form);
                    break;
                // Case 2 passes flag 1, which GetSotckAlermParams builds as the low branch,
                // while case 3 passes flag 2 for the positive-stock branch.
                case 2: //低库存
                    var param2 = new ActionFormEvent();
                    param2.doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(StockAlermAutoCaoGaoAction)), GetSotckAlermParams(1), Form);
                    break;
                case 3: //正库存
                    var param3 = new ActionFormEvent();
                    param3.doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(StockAlermAutoCaoGaoAction)), GetSotckAlermParams(2), Form);
                    break;
                case 4: //最近客户订单
                    // These two cases create the page action themselves and assign PageParams
                    // before ExecuteMDI, instead of passing parameters through ActionFormEvent.
                    var paramAction_5 = ObjectFactory.Create<PageAction>(typeof(J_SaleOrderAlertBaseAction));
                    paramAction_5.PageParams = GetOrderParams("sale");
                    paramAction_5.ExecuteMDI();
                    break;
                case 5: //最近供应商订单
                    var paramAction_6 = ObjectFactory.Create<PageAction>(typeof(J_SaleOrderAlertBaseAction));
                    paramAction_6.PageParams = GetOrderParams("buy");
                    paramAction_6.ExecuteMDI();
                    break;
                case 6://商品经销差
                    var param4 = new ActionFormEvent();
                    param4.doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(PTypeBzqCxAction)), GetJxqcx(), Form);
                    break;
                case 7://商品经销量
                    var param5 = new ActionFormEvent();
                    param5.doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(PTypeJxqCxAction)), GetJxqcx(), Form);
                    break;
                case 9://商品出库情况
                    var param6 = new ActionFormEvent();
                    param6.doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(StockCqDetailAction)), GetStockCqcx(1), Form);
                    break;
                case 10://商品入库情况
                    var param7 = new ActionFormEvent();
                    param7.doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(StockCqDetailAction)), GetStockCqcx(2), Form);
                    break;
            }
			
		}
		
		internal void showIntercourseSetting(object sender, EventArgs e)
		{
			var act = ObjectFactory.Create<PageAction>(typeof(intercourseSettingPageAction));
			act.ExecuteMDI ();
		}
		
		// 往来对账
		internal void showarapAccount(object sender, EventArgs e)
		{


			// Uses the same Tag and h<index> permission check as showQueryPage, then opens the
			// account detail page with GetArapAccount's parameters.
			var lb = (Label)sender;
			int index = Convert.ToInt32(lb.Tag);
			string limitName = lb.Text;
            var h = Convert.ToBoolean(Form.GetControl<HiddenField>("h" + index).Value);
            if (!h)
                UIUtils.CheckError(true, string.Format("您没有{0}的权限", limitName));

			var act = new ActionFormEvent();
			act.doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(ArApAuditAccountDetailAction)), GetArapAccount(), Form);
		}
		
		// 加载事件，报警项检测
		internal void doLoaded(object sender, EventArgs e)
		{
			// 进入报警检测
			if (!UserConfig.ShowAlarmLight)return ;
			// 报警请求参数
			var param = new HashObject();
			// The alarm request covers the month's first day to the current date for the user's
			// StypeID and UserID. The waiting notice is shown before the asynchronous GetHit call.
			param["startdate"] = SysData.MothFirstDay;
            param["enddate"] = SysData.CruDate;
			param["startdate1"] = SysData.MothFirstDay;
            param["stypeid"] = UserInfo.StypeID;
			param["operatorid"] = UserInfo.UserID;
			param["ifstype"] = (SysData.IfSType) ? "true" : "false" ;
			
			Service.ShowWaiting(Form, "正在检测报警项......");

			Service.GetHit (param, (IList re) =>
			{
				// Each item's hittype is used as a button name. The return exits the whole
				// callback at the first name with no matching button, so later items are not
				// marked.
				foreach (IHashObject item in re)
				{
					if (Form.FindControl<Button>(item.GetValue<string>("hittype")) ==null )return;
					Form.FindControl<Button>(item.GetValue<string>("hittype")).Icon = "images/hit.png";
				}
			});
		}

		/// <summary>
		///  往来会计科目查询参数
		/// </summary>
		/// <returns></returns>
		private IHashObject GetArapAccount()
		{
			var param = new HashObject ();
			param ["startdate"] = SysData.MothFirstDay;
            param["enddate"] = SysData.CruDate;
			param["stypeid"] = UserInfo.StypeID;
			param["btypeid"] = "";
			param["cid"] = 0;
			param["queryinvoice"] = 1;
			param["IsAccountDate"] = 1;
            param["QueryAccountDate"] = 1;
			param["isLoginHit"] = 0;
			param["IsDetail"] = true;
			string billType="215,11,45,160,141,34,6,161,145,116,115,128,129,4,189,66,190,148,150,149,151,450,36,93,84,85,159,167,168,170,172,181,312,213,212,305,423,424,426";
            // ProInfo "4" replaces the list with a shorter one, then the optional suffixes are
            // added in order. Example: with ProInfo "4", IsInvoice and CombinAtionProduct all set,
            // the list ends ...,423,424,426,404,405,12,46.
            if (SysData.ProInfo == "4")
                billType = "215,11,45,160,141,34,6,161,145,116,115,128,129,4,189,66,190,450,36,93,84,85,159,181,312,305,423,424,426";
            if (SysData.IsInvoice)
            	billType = billType +",404,405";
            if (SysData.CombinAtionProduct)
            {
            	billType =billType+ ",12,46";
            }
			param["BillType"]=billType;
            param["WhichDetail"] = "B";

			return param;
		}
		
		
		/// <summary>
		/// 报警时改变字体颜色以示已经报警
		/// </summary>
		/// <param name="re"></param>
		private  void ChangeButtonColor(IList re)
		{
			// Same icon update as the GetHit callback in doLoaded, including the early exit at the
			// first hittype that has no button.
			foreach (IHashObject item in re)
			{
				if (Form.FindControl<Button>(item.GetValue<string>("hittype")) ==null )return;
				Form.FindControl<Button>(item.GetValue<string>("hittype")).Icon = "images/hit.png";
			}
		}

		public A8NavAlermAction (A8NavAlermForm form) : base(form)
		{
		}
		

		public A8NavAlermAction ()
		{
		}
		
		
		
		
		protected override A8NavAlermForm CreateForm()
		{
			return GamlReader.LoadForm<A8NavAlermForm>("NavUrl/A8NavAlerm.gaml");
		}
	}
}
