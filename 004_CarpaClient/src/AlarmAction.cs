/*
 * Drives the alarm page: it loads the alarm form, checks on load which alarm items have hits and
 * marks their buttons, and opens a query page when a button is clicked. Each button's integer Tag
 * picks both the page to open and the parameter builder that fills it. A hidden field named "h"
 * plus that tag holds the user's permission for the button. The parameter builders fill
 * HashObjects from the session's dates and user values and leave most filters blank.
 */
using System;
using System.Collections.Generic;
using Carpa;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

using CarpaClient.Plug;
using Galbenia.Windows.Common;

namespace CarpaClient
{
    /// <summary>
    /// Form is the AlarmForm and Service is the alarm service proxy; both are supplied through the
    /// PageAction base.
    /// </summary>
    public class AlarmAction : PageAction<AlarmForm, CarpaServer.Proxy.AlarmServiceProxy>
    {
        public AlarmAction(AlarmForm form)
            : base(form)
        {
        }

        public AlarmAction()
        {
        }

        /// <summary>
        /// Supplies the form by loading the Alarm.gaml layout; the base class decides when this is
        /// called.
        /// </summary>
        protected override AlarmForm CreateForm()
        {
            return GamlReader.LoadForm<AlarmForm>("Alarm.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        //往来业务报警参数
        private IHashObject GetARAPqueryParams()
        {
            // The receivable and payable detail pages (buttons 0 and 1) share these values. The
            // range runs from the first day of the month to the current date, and pageno -1 and
            // IncludeQc 0 are fixed. Every other filter is blank except the user's STypeID.
            IHashObject obj = new HashObject();
            obj["qx1"] = "";
            obj["qx2"] = "";
            obj["startdate"] = SysData.MothFirstDay;
            obj["enddate"] = SysData.CruDate;
            obj["BTypeID"] = "";
            obj["ETypeID"] = "";
            obj["STypeID"] = UserInfo.StypeID;
            obj["BillCode"] = "";
            obj["comment"] = "";
            obj["explain"] = "";
            obj["ntype"] = "1";
            obj["billtype"] = "";
            obj["pageno"] = -1;
            obj["IncludeQc"] = 0;
            return obj;
        }
        //库存报警参数
        private IHashObject GetSotckAlermParams(int flag) {
            //报警,但只是切换到采购界面
            IHashObject obj = new HashObject();
            obj["ktypeid"] = "00000";//仓库ID
            obj["etypeid"] = "";
            obj["numvalue"] = 0;
            obj["ptypeid"] = "";
            obj["usercode"] = "";
            obj["fullname"] = "";
            obj["kname"] = "全部仓库";
            // Flag 2 gives ntype 2 and rtype 1. Any other flag, such as the 3 that button 3
            // passes, gives ntype 3 and rtype 3, so buttons 2 and 3 open the same stock page with
            // different values.
            if(flag==2){
                obj["ntype"] = 2;
                obj["rtype"] = 1;
            }else{
                obj["ntype"] = 3;
                obj["rtype"] = 3;
            }
            return obj;
        }
        //订单报警参数
        private IHashObject GetOrderParams(string type)
        {
            // Type is "sale" from button 4 or "buy" from button 5. startdate1 is the first of the
            // month, but enddate1 is left empty and day is 0.
            IHashObject obj = new HashObject();
            obj["startdate"] = SysData.MothFirstDay;
            obj["enddate"] = SysData.CruDate;
            obj["type"] = type;
            obj["startdate1"] = SysData.MothFirstDay;
            obj["enddate1"] = "";
            obj["dealbtypeid"] = "";
            obj["etypeid"] = "";
            obj["billCode"] = "";
            obj["comment"] = "";
            obj["day"] = 0;
            obj["stypeid"] = UserInfo.StypeID;
            return obj;
        }
        //商品效期查询参数
        private IHashObject GetJxqcx()
        {
            // Buttons 6 and 7 share these parameters, though each opens a different product query
            // page.
            IHashObject obj = new HashObject();
            obj["ptypeid"] = "";
            obj["ktypeid"] = "";
            obj["stypeid"] = UserInfo.StypeID;
            // Sent as the lowercase text "true" or "false" rather than a bool, the same way
            // doLoaded sends it.
            obj["ifstype"] = (SysData.IfSType ? "true" : "false");
            obj["ntype"] = 0;
            obj["ts"] = 0;
            return obj;
        }
        //库存出入库参数
        private IHashObject GetStockCqcx(int cxtype) {
            // Button 9 passes cxtype 1 and button 10 passes 2. The range starts at
            // SysData.MonthProcDate rather than the month's first day, and qx1/qx2 repeat the same
            // two dates.
            IHashObject obj = new HashObject();
            obj["OperatorId"] = UserInfo.UserID;
            obj["etypeid"] = "";
            obj["ktypeid"] = "";
            obj["btypeid"] = "";
            obj["stypeid"] = UserInfo.StypeID;
            obj["startdate"] = SysData.MonthProcDate;
            obj["enddate"] = SysData.CruDate;
            obj["qx1"] = SysData.MonthProcDate;
            obj["qx2"] = SysData.CruDate;
            obj["billtype"] = "";
            obj["BillCode"] = "";
            obj["ntype"] = cxtype;
            return obj;
        }

        public void showQueryPage(object sender, EventArgs e)
        {
            // The sender must be a Button whose Tag converts to an int. For example, Tag "3" reads
            // HiddenField "h3" for the permission and runs case 3 for the page.
            Button btn = (Button)sender;
            int hitid = Convert.ToInt32(btn.Tag);
            string btnname = btn.Text;
            // The hidden field's Value is parsed with Convert.ToBoolean, so it must read as true
            // or false; when it is false, CheckError is called with a message naming the button
            // text.
            bool f = Convert.ToBoolean(Form.GetControl<HiddenField>("h" + hitid).Value);
            if (!f)
                UIUtils.CheckError(true, string.Format("您没有{0}的权限", btnname));
            // Tag values without a case, such as 8, open nothing.
            switch (hitid) {
                case 0:
                    new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.OutDateGetDetailAction)),GetARAPqueryParams(), Form);
                    break;
                case 1:
                    new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.OutDatePayDetailAction)),GetARAPqueryParams(), Form);
                    break;
                case 2:
                    new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.StockAlermAutoCaoGaoAction)),GetSotckAlermParams(2), Form);
                    break;
                case 3:
                    new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.StockAlermAutoCaoGaoAction)),GetSotckAlermParams(3), Form);
                    break;
                case 4:
                    // The order alerts set PageParams and call ExecuteMDI directly instead of
                    // going through ActionFormEvent, so Form is not passed along. Sale and buy use
                    // the same action type and differ only in the type parameter.
                    PageAction saleOrder = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.J_SaleOrderAlertBaseAction));
                    saleOrder.PageParams = GetOrderParams("sale");
                    saleOrder.ExecuteMDI();
                    break;
                case 5:
                    PageAction buyOrder = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.J_SaleOrderAlertBaseAction));
                    buyOrder.PageParams = GetOrderParams("buy");
                    buyOrder.ExecuteMDI();
                    break;
                case 6:
                    new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.PTypeBzqCxAction)),GetJxqcx(), Form);
                    break;
                case 7:
                    new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.PTypeJxqCxAction)), GetJxqcx(), Form);
                    break;
                case 9://库存出入库,以入库为基本明细
                    new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.StockCqDetailAction)), GetStockCqcx(1), Form);
                    break;
                case 10://库存出入库,以出库为基本明细
                    new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.StockCqDetailAction)), GetStockCqcx(2), Form);
                    break;
            }
        
        }
        //桌面往来通知设置
        public void showIntercourseSetting(object sender, EventArgs e) { 
            // Unlike showQueryPage and showarapAccount, this makes no permission check.
            PageAction action=ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.intercourseSettingPageAction));
            action.ExecuteMDI();
        }


        /// <summary>
        /// Called from AlarmForm.Initialize once the form is set up; it does nothing when
        /// UserConfig.ShowAlarmLight is false.
        /// </summary>
        internal void doLoaded(object sender, EventArgs e)
        {
            if(!UserConfig.ShowAlarmLight)
                return;
            IHashObject obj = new HashObject();
            obj["startdate"] = SysData.MothFirstDay;
            obj["enddate"] = SysData.CruDate;
            obj["startdate1"] = SysData.MothFirstDay;
            obj["stypeid"] = UserInfo.StypeID;
            obj["operatorid"] = UserInfo.UserID;
            obj["ifstype"] = (SysData.IfSType ? "true" : "false");
            // The waiting indicator is shown before the asynchronous GetHit request, and the
            // results are handled in the callback.
            Service.ShowWaiting(Form, "正在检测报警项......");
            Service.GetHit(obj,delegate(System.Collections.IList re){
                foreach (IHashObject row in re)
                {
                    // Each returned row names a button on the form through its hittype value, and
                    // that button's icon is switched to images/hit.png.
                    Button btn = Form.FindControl<Button>(row.GetValue<string>("hittype"));
                    if(btn==null)
                        return;
                    btn.Icon = "images/hit.png";
                }
            });
        }

        internal void showarapAccount(object sender, EventArgs e) {
            // Uses the same permission check as showQueryPage, but here the Tag only selects the
            // hidden field; the page opened is always the audit account detail.
            Button btn = (Button)sender;
            int hitid = Convert.ToInt32(btn.Tag);
            string btnname = btn.Text;
            bool f = Convert.ToBoolean(Form.GetControl<HiddenField>("h" + hitid).Value);
            if (!f)
                UIUtils.CheckError(true, string.Format("您没有{0}的权限", btnname));
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.ArApAuditAccountDetailAction)), GetArapAccount(), Form);
        }

        private Carpa.Collections.IHashObject GetArapAccount()
        {
            Carpa.Collections.IHashObject obj = new Carpa.Collections.HashObject();
            obj["startdate"] = SysData.MothFirstDay;
            obj["enddate"] = SysData.CruDate;
            obj["stypeid"] = UserInfo.StypeID;
            obj["btypeid"] = "";
            obj["cid"] = 0;
            obj["queryinvoice"] = 1;
            obj["IsAccountDate"] = 1;
            obj["QueryAccountDate"] = 1;
            obj["isLoginHit"] = 0;
            obj["IsDetail"] = true;
            // The bill type codes are sent as one comma-separated string rather than as a list.
            string type = "215,11,45,160,141,34,6,161,145,116,115,128,129,4,189,66,190,148,150,149,151,36,93,84,85,159,167,168,170,172,181,312,213,212,305,404,405";
            obj["BillType"] = type.ToString();
            obj["WhichDetail"] = "B";
            return obj;
        }
    }
}
