/*
 * Shows a paged list of simple promotion prices, with export and print gated by promotion-price
 * limits. Rows that point at deleted reference data are drawn in blue. Add and modify open a modal
 * edit dialog and refresh the grid when it returns. Delete asks for confirmation and then reloads
 * the page. The filter dialog's fields become the pager's new query, and once loading finishes a
 * hint label shows the chosen date range. Import sends user settings to a template-based importer
 * and then refreshes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Common;

using CarpaServer.PriceProtect.Proxy;
using CarpaClient.Common;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;

namespace CarpaClient.PriceProtect
{
    public class RemotePriceAction : ReportBasePager<RemotePriceForm, RemotePriceServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The print panel's visibility follows whatever the print button's visibility check
            // returns.
            this.Form.printPannel.IsVisible = AppUtils.PrintButtonVisible(this.Form.btnPrint);
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_SALE_PROMOTION_PRICE_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_SALE_PROMOTION_PRICE_PRINT;
        }



        public void DORowRender(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;

            // A row is highlighted when any of its four deleted flags equals 1. A missing flag
            // counts as 0.
            if (row.GetValue<int>("pdeleted", 0) == 1 || row.GetValue<int>("edeleted", 0) == 1 || row.GetValue<int>("bdeleted", 0) == 1 || row.GetValue<int>("kdeleted", 0) == 1)//已删除
            {
                e.TextColor = "#0000ff";
            }
        }

        public void dodd(object sender, EventArgs e)
        {

            // Unlike modify, add passes no row or query data, only the "a" mode.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(RemotePriceEditAction));

            action.PageParams["mode"] = "a";
            action.ExecuteModal();
            new ActionFormEvent().doOkRefreshPage(this.Form.grid, action);
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);
        }

        public void doMod(object sender, EventArgs e)
        {

            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(RemotePriceEditAction));
            // The whole selected row is passed so the edit dialog starts with its current values.
            row.CopyTo(action.PageParams);

            action.PageParams["mode"] = "m";
            action.ExecuteModal();
            // Only the OK path is wired here, so closing the dialog without OK leaves the grid as
            // it is.
            new ActionFormEvent().doOkRefreshPage(this.Form.grid, action);
        }
        public void doDel(object sender, EventArgs e)
        {
            var row = this.Form.grid.SelectedRowData;
            if (row == null) return;

            MessageBoxConfirm.ConfirmOk("记录删除后无法恢复，是否继续？", new MessageBoxConfirm.MessageBoxConfirmOkHandler(
                delegate
                {                
                    Service.ShowWaiting(this.Form, "请稍候...");

                    Service.DelRecord(row, delegate(int r)
                    {
                        // A result of 0 means failure. Any other value reloads the whole page
                        // after the success message.
                        if (r == 0)
                        {
                            Galbenia.Windows.Common.UIUtils.CheckError(true, "删除信息失败,请确认后重试！");
                        }
                        else
                        {
                            new ShowAlertMessage(0, "0", "删除信息成功").doShowMessageRefreshPage(
                                0,
                                this.Form.grid);

                        }
                    });
                })
            );
        }

        public void doFilter(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(RemotePriceFilterAction));
            action.ExecuteModal();

            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(
                delegate(Object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    string temp_startdate;
                    string temp_enddate;
                    temp_startdate = DateUtils.DateToStr(this.Form.startdate.Value);
                    temp_enddate = DateUtils.DateToStr(this.Form.enddate.Value);

                    var queryParams = action.Form.SaveData();
                    //格式化日期
                    queryParams["startdate"] = queryParams["startdate"] == null ? "" : DateUtils.DateToStr(queryParams["startdate"]);
                    queryParams["enddate"] = queryParams["enddate"] == null ? "" : DateUtils.DateToStr(queryParams["enddate"]);

                    // One "all customers" label is replaced by another before the query is sent.
                    // Any other name passes through unchanged.
                    queryParams["bfullname"] = queryParams["bfullname"].ToString() == "全部客户" ? "所有客户" : queryParams["bfullname"];

                    // The hint is set in the callback, so it describes the query that was actually
                    // loaded.
                    this.Form.grid.Pager.Refresh(queryParams, new Action(delegate
                    {
                        // There are four cases. With both dates empty, the hint shows all time.
                        // With only an end date, it shows up to that end. With only a start date,
                        // it shows from that start. With both dates, it shows "start to end".
                        if (queryParams["startdate"].ToString() == "" && queryParams["enddate"].ToString() == "")
                            this.Form.hint.Text = "（所有时间）";
                        else
                        {
                            if (queryParams["startdate"].ToString() == "")
                                this.Form.hint.Text = "（截至" + queryParams["enddate"].ToString() + "）";
                            else
                            {
                                if (queryParams["enddate"].ToString() == "")
                                    this.Form.hint.Text = "（" + queryParams["startdate"] + "起）";
                                else
                                    this.Form.hint.Text = "（" + queryParams["startdate"] + "至" + queryParams["enddate"].ToString() + "）";
                            }
                        }
                    }));
                }
            );
        }
        public void doImport(object sender, EventArgs e)
        {
            IHashObject configData = new HashObject();
            configData.Add(ConfigKeyData.UserID, UserInfo.UserID);
            configData.Add(ConfigKeyData.IsMutliUnitEnabled, UserConfig.DoubleUnit);
            // Compared with the price-tracking import, this config sends no price rounding or
            // tracking kind, only the user and unit settings.
            configData.Add(ConfigKeyData.BtypeAll,UserConfig.BtypeAll);
            ImportUtils.SendConfigData("简易促销价格批量导入模板.xml", ImportUtils.Add(configData));

            this.Form.grid.Pager.Refresh();
        }


        public RemotePriceAction(RemotePriceForm form) : base(form) { }
        public RemotePriceAction() { }

        protected override RemotePriceForm CreateForm()
        {
            return GamlReader.LoadForm<RemotePriceForm>("PriceProtect/RemotePrice.gaml");
        }

    }


}
