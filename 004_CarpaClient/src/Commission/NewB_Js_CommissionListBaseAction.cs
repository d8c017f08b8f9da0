/*
 * Runs a paged commission list report in one of four modes, WB, WK, SB or SK, taken from the
 * "type" page parameter. Initialize turns that mode into a title, a grid parent key, column
 * captions and visibility, and "****" masking of cost values. It also stores the mode in the
 * hidden TypeField so that later handlers read it from the form. doFormLoading sets the typeid
 * column's base-data type and the grid configuration for the same mode. The remaining handlers
 * build parameter objects from the selected row, the date fields and the pager's QueryParams. They
 * then open serial, summary, detail, trend, condition or distribution screens through
 * ActionFormEvent or ObjectFactory.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Commission.Proxy;
using CarpaClient.Plug;



namespace CarpaClient.Commission
{
    public class NewB_Js_CommissionListBaseAction : ReportBasePager<NewB_Js_CommissionListBaseForm, NewB_Js_CommissionListBaseServiceProxy>
    {
        public NewB_Js_CommissionListBaseAction(NewB_Js_CommissionListBaseForm form)
            : base(form)
        {
        }

        public NewB_Js_CommissionListBaseAction()
        {
        }

        protected override NewB_Js_CommissionListBaseForm CreateForm()
        {
            return GamlReader.LoadForm<NewB_Js_CommissionListBaseForm>("Commission/NewB_Js_CommissionListBase.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // A missing or unknown type matches no case below, which leaves the title empty and
            // ParentIdParam unchanged; most column rules then treat it like a stock mode.
            string type = PageParams.GetValue("type", "");
            string title = string.Empty;
            switch (type)
            {
                // The two WB/SB modes list settlement units: drill-down is keyed by dealbtypeid
                // and the typeid column captions are renamed to match.
                case "WB":
                    title = "委托代销客户查询";
                    Form.grid.ParentIdParam = "dealbtypeid";
                    ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).DisplayCaptions = "结算单位编号,结算单位名称";
                    break;
                // The two stock modes, WK and SK, drill down by product through ptypeid.
                case "WK":
                    title = "委托代销库存查询";
                    Form.grid.ParentIdParam = "ptypeid";
                    break;
                case "SB":
                    title = "受托代销客户查询";
                    Form.grid.ParentIdParam = "dealbtypeid";
                    ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).DisplayCaptions = "结算单位编号,结算单位名称";
                    break;
                case "SK":
                    title = "受托代销库存查询";
                    Form.grid.ParentIdParam = "ptypeid";
                    break;
            }
            Form.Title = title;
            this.Form.lblReport.Text = title;
            Form.tReport.ReportName = title;

            // Only WB and SB get the plain quantity and unsettled-amount captions; every other
            // type, empty included, gets the stock captions.
            Form.grid.Columns["qty"].Caption = type == "WB" || type == "SB" ? "数量" : "库存数量";
            Form.grid.Columns["price"].IsVisible = type == "WB" || type == "SB" ? false: true;//委托 --- ，委托库存、受托库存可见
            Form.grid.Columns["total"].Caption = type == "WB" || type == "SB" ? "未结算金额" : "结算金额";
            Form.grid.Columns["costtotal"].Caption = type == "WB" || type == "SB" ? "未结算成本金额" : "成本金额";

            // costprice is shown only in WK, and costtotal only in WK and WB.
            Form.grid.Columns["costprice"].IsVisible = type == "WK" ? true : false;//委托库存
            Form.grid.Columns["costtotal"].IsVisible = type == "WK" || type == "WB" ? true : false;

            // Cost masking applies only when the user lacks LIMIT_CHECKCOSTPRICE: price is masked
            // in SK, total in SK and SB, costprice in WK, and costtotal in WK and WB.
            Form.grid.Columns["price"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE || (type != "SK") ? "" : "****";
            Form.grid.Columns["total"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE || (type != "SK" && type != "SB") ? "" : "****";
            Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE || (type != "WK") ? "" : "****";
            // Because && binds tighter than ||, this reads as Limit || (type != "WK" && type !=
            // "WB"); for WB without the permission that is false || (true && false) = false,
            // giving "****".
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE || (type != "WK") && (type != "WB") ? "" : "****";
            // doSerial, doShowDetail, doShowLine and doInput read the mode back from this field
            // rather than from PageParams.
            Form.TypeField.Value = type;
            Form.ifLine.Value = PageParams.GetValue("ifLine", "0");

            // Only the end date is preset, to the system current date; the start date is left to
            // the form.
            Form.EndDate.Value = SysData.CruDate;


        }

        //导出
        public override bool ExportLimit()
        {
            // Each mode maps to its own export permission; any other type, including the empty
            // default, is allowed.
            string type = PageParams.GetValue("type", "");
            if (type == "WB")
                return Limit.LIMIT_COMMISSION_WBP_STAT_EXPORT;
            else if (type == "WK")
                return Limit.LIMIT_COMMISSION_WK_STAT_EXPORT;
            else if (type == "SB")
                return Limit.LIMIT_COMMISSION_SGP_STAT_EXPORT;
            else if (type == "SK")
                return Limit.LIMIT_COMMISSION_SK_STAT_EXPORT;
            else
                return true;
        }

        //打印
        public override bool PrintLimit()
        {
            // Same mode-to-permission mapping as ExportLimit, using the print rights.
            string type = PageParams.GetValue("type", "");
            if (type == "WB")
                return Limit.LIMIT_COMMISSION_WBP_STAT_PRINT;
            else if (type == "WK")
                return Limit.LIMIT_COMMISSION_WK_STAT_PRINT;
            else if (type == "SB")
                return Limit.LIMIT_COMMISSION_SGP_STAT_PRINT;
            else if (type == "SK")
                return Limit.LIMIT_COMMISSION_SK_STAT_PRINT;
            else
                return true;
        }

        public void doSerial(object sender, EventArgs e)
        {
            string type = Form.TypeField.Value == null ? "" : Form.TypeField.Value.ToString();
            IHashObject seldata = Form.grid.SelectedRowData;
            // A serial-number lookup needs a concrete product row, so a missing selection is
            // reported with this message.
            UIUtils.CheckError(seldata == null, "选择具体商品才能查看序列号！");
            // The cloned query gives the current stypeid and dealbtypeid filters, and the selected
            // row's typeid becomes the product id.
            IHashObject SearchParam = Form.grid.Pager.QueryParams.Clone();
            IHashObject pm2 = new HashObject();
            pm2["startdate"] =Form.StartDate.Value;
            pm2["enddate"] = Form.EndDate.Value;
            pm2["ptypeid"] = seldata["typeid"];
            pm2["stypeid"] = SearchParam["stypeid"] ;
            string temIFall = Form.IFall.Value == null ? "" : Form.IFall.Value.ToString();
            // Filter mapping for dealbtypeid: empty becomes "00000" when IFall is "1" and ""
            // otherwise. "00001" or "00002" become "00000" unless IFall is "1". Any other value
            // passes through. For example, "00002" with IFall "0" becomes "00000", while with
            // IFall "1" it stays "00002".
            if (SearchParam["dealbtypeid"].ToString() == "")
            {
                pm2["dealbtypeid"] = temIFall == "1" ? "00000" : "";
            }
            else
            {
                if ((temIFall != "1") && (SearchParam["dealbtypeid"].ToString() == "00001" || SearchParam["dealbtypeid"].ToString() == "00002"))
                {
                    pm2["dealbtypeid"] = "00000";

                }
                else
                {
                    pm2["dealbtypeid"] = SearchParam["dealbtypeid"];
                }
            }

            pm2["ktypeid"] = "" ;
            pm2["jtypeid"] = "00000";
            pm2["serial"] = "";
            pm2["qc"] = 0;
            // WK uses a two-code state list and every other type uses the seven-code list.
            if (type == "WK")
            {
                pm2["state"] = "13,32";//销售出库、在途
            }
            else
            {
                pm2["state"] = "7,9,10,11,14,16,32";//系统出库、盘点出库、要货出库、订货出库、驱赠出库、组装拆卸出库、在途
            }

            pm2["ptypeinfo"] = 0;
            pm2["ntype"] = 0;

            // The serial screen opens as an MDI child with pm2 as its parameters and this form as
            // its owner.
            new ActionFormEvent().doExecuteMDI(
               ObjectFactory.Create<PageAction>(typeof(CarpaClient.Serial.SerialDealAction))
               , pm2,
               Form);
        }


        //显示分类汇总明细
        public void doShowSumDetail(object sender, EventArgs e)
        {
            //讲出查询的条件，带出
            IHashObject pm = new HashObject();
            // pm is a copy of the pager's QueryParams, so the fields set below do not stay on the
            // list's query.
            pm= this.Form.grid.Pager.QueryParams.Clone();
            // The summary view overrides the list's query: ascending sort on qty, warehouse and
            // employee filters cleared, isSon 1, and the dates taken from the form fields.
            pm["sortfield"] = "qty";
            pm["sorttype"] = "asc";
            pm["ifLine"] = 0;
            pm["jtype"] = 0;
            pm["ktypeid"] = "";
            pm["etypeid"] = "";
            pm["isSon"] = 1;
            pm["startdate"] = this.Form.StartDate.Value;
            pm["enddate"] = this.Form.EndDate.Value;
            new ActionFormEvent().doExecuteMDI(
                ObjectFactory.Create<PageAction>(typeof(CommissionGatherDetailBaseAction))
                , pm, Form);

         
        }



        //显示明细
        public void doShowDetail(object sender, EventArgs e)
        {
            PageAction paction = null;
            string type = Form.TypeField.Value == null ? "" : Form.TypeField.Value.ToString();
            string tempString = "";
            string tempID = "typeid";
            // WB/SB rows open the customer detail action keyed by dealbtypeid; every other type
            // opens the stock detail action keyed by ptypeid. In both cases the traveler is given
            // the row's typeid column as the id source.
            if (type == "WB" || type == "SB")
            {
                paction = ObjectFactory.Create<PageAction>(typeof(NewB_Js_CommissionDetailBaseAction));
                tempString = "dealbtypeid";
            }
            else
            {
                tempString = "ptypeid";
                paction = ObjectFactory.Create<PageAction>(typeof(NewB_Js_CommissionDetailBaseKtypeAction));
            }
            new DetailTwoTraveler(tempString, tempID).ShowDetail(this.Form.grid, paction);

        }



        public void doShowLine(object sender, EventArgs e)
        {
            PageAction paction = null;
            string type = Form.TypeField.Value == null ? "" : Form.TypeField.Value.ToString();
            string tempString = "";
            string tempString0 = "";
            string tempID = "";
            string tempID0 = "";
            // The trend view uses the same action for all modes. WB/SB pass the
            // jsbtype/dealbtypeid names with an empty default id, while the other types pass
            // ptype/ptypeid with "00000".
            if (type == "WB" || type == "SB")
            {
                tempString = "jsbtype";
                tempString0 = "dealbtypeid";
                tempID = "typeid";
                tempID0 = "";
            }
            else
            {
                tempString = "ptype";
                tempString0 = "ptypeid";
                tempID = "typeid";
                tempID0 = "00000";
            }
            paction = ObjectFactory.Create<PageAction>(typeof(NewB_Js_CommissionLineBaseAction));
            new LineTwoTraveler(tempString, tempString0, tempID, tempID0).ShowLine(this.Form.grid, paction);

        }


        //条件录入
        public void doInput(object sender, EventArgs e)
        {
            string type = Form.TypeField.Value == null ? "" : Form.TypeField.Value.ToString();
            // The condition dialog opens modally with the current mode, ifLine "0" and bflag "1".
            IHashObject pa = new HashObject();
            pa.Add("type", type);
            pa.Add("ifLine", "0");
            pa.Add("bflag", "1");
            new ActionFormEvent().doExecuteModal(
               ObjectFactory.Create<PageAction>(typeof(Js_CommissionConditionInputAction))
               , pa,
               Form);

        }

        /// <summary>
        /// 查分布汇总报表
        /// </summary>
        public void doShowDist(object sender, EventArgs e)
        {
            // Unlike doSerial, a missing selection here returns silently without a message.
            var SelectedData = this.Form.grid.SelectedRowData;
            //选择某行数据表示查询分布汇总表该行信息
            if (SelectedData == null)
                return;
            // jtype and curId are written into the pager's QueryParams object itself, and that
            // same object goes to both the service check and the distribution screen.
            var grdHashData = this.Form.grid.Pager.QueryParams;
            grdHashData["jtype"] = 0;
            grdHashData["curId"] = SelectedData["typeid"];
            // The check is asynchronous: the distribution screen opens only when getHaveData
            // reports data; otherwise the no-data error is raised inside the callback.
            Service.getHaveData(grdHashData, delegate(bool Result)
            {
                if (Result)
                {
                    new ActionFormEvent().doExecuteMDI(
                        ObjectFactory.Create<PageAction>(typeof(Js_ProductFbAction))
                        , grdHashData,
                        Form);

                }
                else
                {
                    UIUtils.CheckError(true, "没有相关的分布数据！");
                }

            });
        }
        //事件增加：toolTip设置
        public void RowMouseEnter(Object sender, DataGridRowMouseEnterEventArgs e)
        {

            new SetTipListTraveler().Set(sender, e);

        }

        public void doFormLoading(object sender, EventArgs e)
        {
            // WB/SB point the typeid column at the settlement-unit base type, and other types
            // point it at products.
            string type=PageParams.GetValue<string>("type", string.Empty);
            if(type=="WB"||type=="SB")
            {
                 ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName="allsettlement";
            }
            else
            {
                ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName="ptype";
            }
            int configID=0;
            // WB, WK, SB and SK select grid configurations 0–3; an unknown type keeps 0, the same
            // as WB.
            switch (type)
            {
                case "WB":
                    configID=0;
                    break;
                case "WK":
                    configID=1;
                    break;
                case "SB":
                    configID=2;
                    break;
                case "SK":
                    configID=3;
                    break;
            }
            Form.grid.ConfigID=configID;
        }
    }
}
