/*
 * Drives a paged settlement line report in two modes chosen by the "type" page parameter, "WJ" or
 * "SJ". Initialize sets titles, masking and captions, and copies type and ifLine onto form fields;
 * later handlers read the type back from TypeField. doInput opens a condition dialog and, on OK,
 * merges its data into the page parameters and refreshes the grid. doShowDetail and doShowDist
 * open drill-down pages for the selected row, the latter only after the service confirms that
 * distribution data exists.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Commission.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using System.Collections.Generic;


namespace CarpaClient.Commission
{
    public class NewJ_Js_CommissionLineBaseAction :
        ReportBasePager<NewJ_Js_CommissionLineBaseForm, NewJ_Js_CommissionLineBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            string type = base.PageParams.GetValue<string>("type");
            String strTitle = String.Empty;
            // Any type other than "WJ" or "SJ", including a missing one, leaves the title empty
            // for the form, label and report name.
            switch (type)
            {
                case "WJ":
                    strTitle = "委托结算查询线性表";
                    break;
                case "SJ":
                    strTitle = "受托结算查询线性表";
                    break;
            }
            this.Form.Title = strTitle;
            this.Form.lblReport.Text = strTitle;
            this.Form.tReport.ReportName = strTitle;
            // For "SJ" when the user lacks the cost-price permission, the seven price and amount
            // columns set here get "****" as replacement text; in every other case the replacement
            // text is an empty string.
            this.Form.grid.Columns["sqnojstotal"].ReplaceText = (!Limit.LIMIT_CHECKCOSTPRICE && type == "SJ") ? "****" : "";
            this.Form.grid.Columns["fhprice"].ReplaceText = (!Limit.LIMIT_CHECKCOSTPRICE && type == "SJ") ? "****" : "";
            this.Form.grid.Columns["fhtotal"].ReplaceText = (!Limit.LIMIT_CHECKCOSTPRICE && type == "SJ") ? "****" : "";
            this.Form.grid.Columns["thtotal"].ReplaceText = (!Limit.LIMIT_CHECKCOSTPRICE && type == "SJ") ? "****" : "";
            this.Form.grid.Columns["jsprice"].ReplaceText = (!Limit.LIMIT_CHECKCOSTPRICE && type == "SJ") ? "****" : "";
            this.Form.grid.Columns["jstotal"].ReplaceText = (!Limit.LIMIT_CHECKCOSTPRICE && type == "SJ") ? "****" : "";
            this.Form.grid.Columns["qmnojstotal"].ReplaceText = (!Limit.LIMIT_CHECKCOSTPRICE && type == "SJ") ? "****" : "";
            // Captions use the first wording only for "WJ"; "SJ" and any other value get the
            // second wording.
            this.Form.grid.Columns["fhqty"].Caption = type == "WJ" ? "发货数量" : "收货数量";
            this.Form.grid.Columns["fhprice"].Caption = type == "WJ" ? "发货均价" : "收货均价";
            this.Form.grid.Columns["fhtotal"].Caption = type == "WJ" ? "发货金额" : "收货金额";
            // Kept on the form so doInput can hand the type to the dialog and restore it after the
            // dialog returns.
            this.Form.TypeField.Value = base.PageParams.GetValue<string>("type","");
            this.Form.ifLine.Value = base.PageParams.GetValue<string>("ifLine", "");
        }
        public override bool ExportLimit()
        {
            // "WJ" picks the WJ export permission; every other value falls to the SJ one, and
            // PrintLimit follows the same rule.
            return (base.PageParams.GetValue<string>("type", "") == "WJ") ? Limit.LIMIT_COMMISSION_WJ_STAT_EXPORT : Limit.LIMIT_COMMISSION_SJ_STAT_EXPORT;
        }
        public override bool PrintLimit()
        {
            return (base.PageParams.GetValue<string>("type", "") == "WJ") ? Limit.LIMIT_COMMISSION_WJ_STAT_PRINT : Limit.LIMIT_COMMISSION_SJ_STAT_PRINT;
        }
        public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(NewJ_Js_CommissionDetailBaseAction)));
        }

        // 设置输入条件
        public void doInput(object sender, EventArgs e)
        {
            // These values are copied into this page's own parameters, not into the dialog's.
            IHashObject orgParams = new HashObject
            {
                {"type",this.Form.TypeField.Value},
                {"ifLine",1}
            };

            //委托(受托）结算查询报表输入条件界面
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Newjs_CommissionConditionInputAction));
            // The dialog gets notre "1", the current type and ifLine "1" as its own parameters.
            action.PageParams["notre"] = "1";
            action.PageParams["type"] =this.Form.TypeField.Value;
            action.PageParams["ifLine"] = "1";
            orgParams.CopyTo(this.PageParams);
            action.ExecuteModal();

            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                // Dialog values are merged first, then mtype and type are overwritten from
                // TypeField, so the dialog cannot change the report mode.
                data.CopyTo(this.PageParams);
                this.PageParams["mtype"] = this.Form.TypeField.Value;
                this.PageParams["type"] = this.Form.TypeField.Value;
                if (this.PageParams.GetValue<string>("btypeid", "") == "")
                    this.PageParams["btypeid"] = "00000"; //不限定往来单位               
                // Refreshes the grid's pager using the merged page parameters.
                GridPagerRefresh.doGridPagerRefresh(this.PageParams, null, null, this.Form.grid);          
            };

        }

        public void doShowDist(object sender, EventArgs e)
        {
            IHashObject curRow = this.Form.grid.SelectedRowData;
            // Without a selected row the handler does nothing.
            if (curRow == null)
                return;
            IHashObject hashparams = this.Form.grid.Pager.QueryParams;
            // jtype 2 and the selected row's typeid as curId are written into the pager's query
            // parameters, which are then sent to the service and passed to the distribution page.
            hashparams["jtype"] = 2;
            hashparams["curId"] = curRow["typeid"];
            
            // The check answers through a callback: true opens the distribution page in the MDI
            // area with the same parameters, false reports that no distribution data exists.
            this.Service.getHaveData(hashparams, delegate(bool Result) {
                if (Result)
                {
                    new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(Js_ProductFbAction)), hashparams, this.Form);
                }
                else
                {
                    UIUtils.CheckError(true, "没有相关的分布数据！");
                }
            });
            
        }

        public NewJ_Js_CommissionLineBaseAction(NewJ_Js_CommissionLineBaseForm form)
            : base(form)
        {
        }

        public NewJ_Js_CommissionLineBaseAction()
            : base()
        {
        }

        protected override NewJ_Js_CommissionLineBaseForm CreateForm()
        {
            return GamlReader.LoadForm<NewJ_Js_CommissionLineBaseForm>("Commission/NewJ_Js_CommissionLineBase.gaml");
        }
    }
}
