/*
 * Report page for an allocation distribution summary. Initialize shows the query's start and end
 * dates from the page parameters. Drill-down handlers open line, detail, input and config pages;
 * the line and detail pages receive Clone() of the grid pager's QueryParams plus their own keys.
 * The choice of showing amount columns and transfer-difference columns lives in the form values
 * showje and showdbc as 1 or 0. doShowConfig sets them, doAfterDataBind reapplies them after each
 * bind, and doShowLine passes them to the line page. Paging and the summary row are handed to
 * MultiHeadPagerEvent.
 */
using System;
using SelneFen.Stock;
using System.Collections.Generic;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using CommonAttribute;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 调拔汇总分布表
    /// </summary>
    public class AllotDistQueryListAction : ReportBasePager<AllotDistQueryListForm, CarpaServer.Stock.Proxy.AllotDistQueryListServiceProxy>
    {
        /// <summary>
        /// 窗体初始化
        /// </summary>
        public override void Initialize()
        {
            // startdate and enddate must be present in PageParams, or ToString on the missing
            // value fails before the labels are set.
            base.Initialize();

            //查询开始于结束日期
            Form.startTimeLB.Text = PageParams["startdate"].ToString();
            Form.endTimeLB.Text = PageParams["enddate"].ToString();

        }

        /// <summary>
        /// 显示调拨明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowLine(Object sender, EventArgs e)
        {
            // Drilling down needs a selected row. Its typeid is the product type used for the line
            // query.
            IHashObject row = Form.grid.SelectedRowData;
            if (null == row) return;

            // The helper's callback gets a flag, IsSelectAll, that decides the product filter.
            CarpaClient.Common.CommonHelper.GetLineTwoCondition("ptype", "ptypeid", row["typeid"].ToString(), (IsSelectAll) => {

                //创建指标列表对象
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                // When IsSelectAll is true, ptypeid is set to the fixed value 00000 instead of the
                // row's typeid.
                if (IsSelectAll)
                    queryParams["ptypeid"] = "00000";
                else
                    queryParams["ptypeid"] = row["typeid"];

                //执行动作
                var action = ObjectFactory.Create<PageAction>(typeof(AllotDistQueryLineAction));

                // Every key of the modified query copy is put into the line page's parameters. The
                // show flags are then added so the line page can match the columns shown here.
                queryParams.CopyTo(action.PageParams);

                action.PageParams["showdbc"] = Form.showdbc.Value;
                action.PageParams["showje"] = Form.showje.Value;

                // The line page opens as an MDI window, not a modal one.
                action.ExecuteMDI();
            });
        }


        /// <summary>
        /// Print and export permissions for this report come from its own pair of Limit flags.
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_DIAOBO_FENBU_PRINT;
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_DIAOBO_FENBU_EXPORT;
        }

        #region IPager 成员

        /// <summary>
        /// Page changes are delegated with the parameter name intBpageNo and the form's grid.
        /// </summary>
        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            new MultiHeadPagerEvent().doPagerIndexChanged((DataPager)sender, "intBpageNo", Form.grid);
        }
        #endregion

        #region 合计栏出现事件

        /// <summary>
        /// When the summary row loads, it is linked to the pgCustomer pager by the same helper
        /// class.
        /// </summary>
        public void doSummaryLoaded(object sender, EventArgs e)
        {
            new MultiHeadPagerEvent().doSummaryLoaded((XWGrid)sender, Form.pgCustomer);
        }
        #endregion

        /// <summary>
        /// 完整表格导出打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            //为防止高级打印浏览器对Grid自带的打印功能无法响应，提示用户是否继续
            MessageBoxConfirm.ConfirmOk("您选择了打印全部功能按钮，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", () =>
            {
                (sender as Button).Action.Execute();
            });
        }

        /// <summary>
        /// 显示入库界面
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">事件参数</param>
        public void doShowInput(Object sender, EventArgs e)
        {
            //执行动作
            var action = ObjectFactory.Create<PageAction>(typeof(AllotDistQueryInputAction));
            // The input page opens modally with no parameters from this report.
            action.ExecuteModal();
        }
        /// <summary>
        /// 显示仓库分布
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowDetail(Object sender, EventArgs e)
        {
            // The detail view needs a selected row. Its typeid becomes ptypeid in the detail
            // query.
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            var action = ObjectFactory.Create<PageAction>(typeof(AllotDistQueryStockSelectorAction));
            // The stock selector gets the current source store, destination store (ktypeid1 passed
            // as dktypeid) and stypeid from the query copy.
            action.PageParams["ktypeid"] = queryParams["ktypeid"];
            action.PageParams["dktypeid"] = queryParams["ktypeid1"];
            action.PageParams["stypeid"] = queryParams["stypeid"];
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject dataResult = action.Form.SaveData();
                // Only a selection other than 00000 replaces the destination store. For example,
                // choosing 00012 with name A sets ktypeid1 to 00012, kfullname1 to A and
                // ktypeid1ids to 1. Choosing 00000 keeps all three as they were.
                queryParams["ktypeid1"] = (dataResult["strStockValue"].ToString() != "00000") ? dataResult["strStockValue"].ToString() : queryParams["ktypeid1"].ToString();
                queryParams["kfullname1"] = (dataResult["strStockValue"].ToString() != "00000") ? dataResult["strStockName"].ToString() : queryParams["kfullname1"].ToString();
                queryParams["ktypeid1ids"] = (dataResult["strStockValue"].ToString() != "00000") ? "1" : queryParams["ktypeid1ids"].ToString();
                queryParams["ptypeid"] = row["typeid"];
                // The detail page opens as an MDI window through ActionFormEvent, using the
                // adjusted query copy and this form.
                new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(AllotDistQueryDetailAction)), queryParams, this.Form);
            };
        }

        /// <summary>
        /// 显示配置界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowConfig(Object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(AllotDistQueryConfigAction));
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // je and dbc from the config dialog must convert to bool.
                IHashObject Data = action.Form.SaveData();
                // The scan ends at the first column whose DataField is null. Columns ending in 金额
                // follow je, and those ending in 调数量差 follow dbc.
                for (int i = 0; i < Form.grid.Columns.Count; i++)
                {
                    if (Form.grid.Columns[i].DataField == null)
                        break;
                    if (Form.grid.Columns[i].DataField.EndsWith("金额"))
                    {
                        Form.grid.Columns[i].IsVisible = Convert.ToBoolean(Data["je"]);
                    }
                    if (Form.grid.Columns[i].DataField.EndsWith("调数量差"))
                    {
                        Form.grid.Columns[i].IsVisible = Convert.ToBoolean(Data["dbc"]);
                    }
                }
                // The choice is stored as 1 or 0 so that doAfterDataBind and doShowLine can reuse
                // it.
                Form.showje.Value = Convert.ToBoolean(Data["je"]) ? "1" : "0";
                Form.showdbc.Value = Convert.ToBoolean(Data["dbc"]) ? "1" : "0";
            };

        }

        /// <summary>
        /// 修改表格某而的数据显示与否
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAfterDataBind(Object sender, EventArgs e)
        {
            // Columns without a DataField are skipped rather than ending the loop. The stored
            // flags are reapplied on every bind, so the config choice holds when the grid is
            // rebound.
            for (int i = 0; i < Form.grid.Columns.Count; i++)
            {
                if (Form.grid.Columns[i].DataField != null && Form.grid.Columns[i].DataField.EndsWith("金额"))
                {
                    Form.grid.Columns[i].IsVisible = (Form.showje.Value.ToString() == "1") ? true : false;
                }
                if (Form.grid.Columns[i].DataField != null && Form.grid.Columns[i].DataField.EndsWith("调数量差"))
                {
                    Form.grid.Columns[i].IsVisible = (Form.showdbc.Value.ToString() == "1") ? true : false;
                }
            }
        }

        /// <summary>
        /// The row hover tooltip is set by a helper class.
        /// </summary>
        public void doMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipFatherListTraveler().Set(sender, e);
        }

        #region 构造函数

        /// <summary>
        /// 指定窗体对象的构造函数
        /// </summary>
        /// <param name="form">窗体实例</param>
        public AllotDistQueryListAction(AllotDistQueryListForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 无指定窗体对象的构造函数
        /// </summary>
        public AllotDistQueryListAction()
        {
        }

        #endregion

        #region 窗体操作定义

        /// <summary>
        /// 创建窗体实例
        /// </summary>
        /// <returns>页面类</returns>
        protected override AllotDistQueryListForm CreateForm()
        {
            // The form layout is loaded from this GAML path.
            return GamlReader.LoadForm<AllotDistQueryListForm>("Stock/AllotDistQueryList.gaml");
        }

        #endregion
    }
}
