/*
 * Runs a paged allocation query report whose filter values arrive through PageParams and whose
 * rows open drill-down pages. Initialize copies the incoming ids and dates into hidden fields and
 * date boxes, and masks three money columns when cost viewing is not permitted. doShowDetail and
 * doShowLine first show a modal condition dialog. From that dialog's Ok handler they open a detail
 * or line page, built from the pager's query parameters together with the chosen row. doonchange
 * reloads the grid with a unit conversion value.
 */
using System;
using SelneFen.Stock;
using System.Collections.Generic;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Common;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;
namespace CarpaClient.Stock
{
    public class AllotQueryListAction : ReportBasePager<AllotQueryListForm, AllotQueryListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Each key read here has to be present in PageParams, because ToString is called on
            // its value directly.
            this.Form.hETypeId.Value = this.PageParams["etypeid"].ToString();
            this.Form.hKTypeId.Value = this.PageParams["ktypeid"].ToString();//把仓库ID传入
            this.Form.hKTypeId1.Value = this.PageParams["ktypeid1"].ToString();//把分支机构ID传入
            this.Form.startTime.Text = this.PageParams["startdate"].ToString();
            this.Form.endTime.Text = this.PageParams["enddate"].ToString();
            // An empty ReplaceText leaves the money values visible; "****" is used when
            // LIMIT_CHECKCOSTPRICE is false.
            this.Form.grid.FindColumn("outmoney").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.FindColumn("inmoney").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.FindColumn("cjmoney").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public AllotQueryListAction() { }
        public AllotQueryListAction(AllotQueryListForm form) : base(form) { }
        protected override AllotQueryListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AllotQueryListForm>("Stock/AllotQueryList.gaml");
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_ALLOT_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_ALLOT_QUERY_PRINT;
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            // Cloning keeps the pager's own query parameters unchanged when dates and ids are
            // overwritten below for the detail page.
            IHashObject queryParams = this.Form.grid.Pager.QueryParams.Clone();
            // When gl is "1", the dialog only asks for a date range and the detail page gets gl
            // "0". Otherwise the dialog's selValue becomes the new gl.
            if (queryParams["gl"].ToString() == "1")
            {
                var action1 = ObjectFactory.Create<PageAction>(typeof(GetDateRangeAction));
                action1.ExecuteModal();
                action1.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    IHashObject data = action1.Form.SaveData();
                    // The dialog dates are formatted into the clone, and the clone is then copied
                    // into the dialog data. ptypeid and gl are set after that copy, so those are
                    // the values the detail page receives.
                    queryParams["startdate"] = DateUtils.DateToStr(data["startdate"]);
                    queryParams["enddate"] = DateUtils.DateToStr(data["enddate"]);
                    queryParams.CopyTo(data);
                    data["ptypeid"] = row["typeid"];
                    data["gl"] = "0";
                    var action = ObjectFactory.Create<PageAction>(typeof(AllotQueryDetailAction));
                    data.CopyTo(action.PageParams);
                    action.ExecuteMDI();
                };
            }
            else
            {
                var action = ObjectFactory.Create<PageAction>(typeof(AllotQueryDetailDateRangeAction));
                action.ExecuteModal();
                action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    IHashObject data = action.Form.SaveData();
                    queryParams["startdate"] = DateUtils.DateToStr(data["startdate"]);
                    queryParams["enddate"] = DateUtils.DateToStr(data["enddate"]);
                    queryParams.CopyTo(data);
                    data["ptypeid"] = row["typeid"];
                    data["gl"] = data["selValue"];
                    var action1 = ObjectFactory.Create<PageAction>(typeof(AllotQueryDetailAction));
                    data.CopyTo(action1.PageParams);
                    action1.ExecuteMDI();
                };
            } 
        }
        public void doShowLine(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            // A row whose typeid is missing or empty opens nothing.
            if (string.IsNullOrEmpty(data.GetValue<string>("typeid"))) return;
            var action = ObjectFactory.Create<PageAction>(typeof(ShowLineConditionAction));
            action.PageParams["dbname"] = "ptype";
            action.PageParams["typeid"] = data.GetValue<string>("typeid");
            action.ExecuteModal();
            action.Form.Ok += delegate(object senderOk, System.ComponentModel.CancelEventArgs eOk)
            {
                // This reads the live pager parameters, not a clone. Only the keys listed below
                // are passed to the line page.
                IHashObject queryParams = this.Form.grid.Pager.QueryParams;
                var pageActionLine = ObjectFactory.Create<PageAction>(typeof(AllotQueryLineAction));
                pageActionLine.PageParams["ktypeid"] = queryParams.GetValue<string>("ktypeid");
                pageActionLine.PageParams["startdate"] = queryParams["startdate"];
                pageActionLine.PageParams["enddate"] = queryParams["enddate"];
                pageActionLine.PageParams["ktypeid1"] = queryParams["ktypeid1"];
                pageActionLine.PageParams["etypeid"] = queryParams["etypeid"];
                pageActionLine.PageParams["gl"] = queryParams["gl"];
                pageActionLine.PageParams["ptypecategoryid"] = queryParams["ptypecategoryid"];
                IHashObject data1 = action.Form.SaveData();
                // An intvalue of "1" from the condition dialog sends typeid "00000" instead of the
                // row's typeid. The intvalue itself is also forwarded.
                if (data1.GetValue<string>("intvalue") == "1") 
                {
                    pageActionLine.PageParams["typeid"] = "00000";
                }
                else 
                {
                    pageActionLine.PageParams["typeid"] = data["typeid"];
                }
                pageActionLine.PageParams["intvalue"] = data1["intvalue"];
                // The hidden ids set in Initialize are sent under separate h-prefixed keys, next
                // to the values copied from the pager.
                pageActionLine.PageParams["hetypeid"] = this.Form.hETypeId.Value;
                pageActionLine.PageParams["hktypeid"] = this.Form.hKTypeId.Value;
                pageActionLine.PageParams["hktypeid1"] = this.Form.hKTypeId1.Value;
                pageActionLine.PageParams["stypeid"] = this.PageParams["stypeid"];
                pageActionLine.ExecuteMDI();
            };
        }

        public void doInput(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(AllotQueryConditionAction));
            action.ExecuteModal();
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipListTraveler tip = new SetTipListTraveler();
            tip.Set(sender, e);
        }

        /// <summary>
        /// The form's current values plus the chosen unit are passed as the grid's new query.
        /// </summary>
        public void doonchange(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            data["unitconvert"] = this.Form.unit.Value.ToString(); 
            this.Form.grid.Pager.Refresh(data);
        }
    }
}
