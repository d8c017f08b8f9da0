/*
 * Shows the product purchase-return statistics grid and lets the user drill down, open a trend
 * chart, re-query and toggle red reversal bills. Its page parameters come from BuyBackInPutAction,
 * either when that page opens this one or through doInput, which reopens the input page modally
 * and refreshes this grid with the returned data. Form.Red tracks the red toggle, so doShowDetail
 * and doShowLine pass the current choice on to the pages they open. doRed reads the flag back from
 * the grid pager's last query.
 */
namespace CarpaClient.Stat
{
    using System;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaServer.Stat.Proxy;

    /// <summary>
    /// 商品按时间段查看采购退货统计 Action。
    /// </summary>
    public class PtypeBuyBackListAction : ReportBasePager<PtypeBuyBackListForm, PtypeBuyBackListServiceProxy>
    {
        #region 重载事件


        /// <summary>
        /// 初始化。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Expects startdate and enddate in the page parameters; the input form's SaveData
            // supplies both.
            this.Form.startdate.Text = this.PageParams["startdate"].ToString();
            this.Form.enddate.Text = this.PageParams["enddate"].ToString();

            // Without the LIMIT_CHECKCOSTPRICE right, the three money columns get "****" as their
            // replacement text; with it, the replacement text is empty.
            this.Form.grid.Columns["taxtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["inmoney"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["backmoney"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        /// <summary>
        /// 导出权限。
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Export and print for this query are gated by two separate rights.
            return Limit.LIMIT_PTYPE_BUYBACK_QUERY_EXPORT;
        }

        /// <summary>
        /// 打印权限。
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_PTYPE_BUYBACK_QUERY_PRINT;
        }


        #endregion


        #region 功能事件


        /// <summary>
        /// 进到每一行获得焦点的时候。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        /// <summary>
        /// 显示明细。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void doShowDetail(object sender, EventArgs e)
        {
            PageAction pg = Plug.ObjectFactory.Create<PageAction>(typeof(BuyBackDetailBaseAction));
            // Starts from ktypeid and stypeid stored under new key names, then copies all page
            // parameters into the same object.
            Carpa.Collections.IHashObject ht = new HashObject();
            ht["KTypeID"] = this.PageParams["ktypeid"].ToString();
            ht["Stypeid"] = this.PageParams["stypeid"].ToString();
            this.PageParams.CopyTo(ht);
            pg.PageParams = ht;
            // Set after the copy, so the current toggle overrides any red value that came from the
            // page parameters.
            pg.PageParams["red"] = this.Form.Red.Value;
            // The grid, the prepared detail page and this form's action go to DetailTwoTraveler
            // together with the parid and typeid field names.
            new DetailTwoTraveler("parid", "typeid").ShowDetail(this.Form.grid, pg, this.Form.Action);
        }

        /// <summary>
        /// 查看走势图。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void doShowLine(object sender, EventArgs e)
        {
            PageAction pg = Plug.ObjectFactory.Create<PageAction>(typeof(PtypeBuyBackLineAction));
            pg.PageParams["red"] = this.Form.Red.Value;
            // Here the chart page receives only the red flag; the field names and "00000" are
            // passed to LineTwoTraveler.
            new LineTwoTraveler("ptype", "ptypeid", "typeid", "00000").ShowLine(this.Form.grid, pg);
        }

        /// <summary>
        /// 录入采购退货单。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void doInput(object sender, EventArgs e)
        {
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(BuyBackInPutAction));
            // With notre 1, BuyBackInPutAction.doConfirm only closes its form instead of opening
            // another list window, so this page can reuse the entered data.
            action.PageParams["inputType"] = "P";
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            // On Ok, the handler reads the input form's data and reruns this grid's query with it.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                Carpa.Collections.IHashObject ht = action.Form.SaveData();
                // A new query always starts with red reversals hidden. The Red field and the button
                // text are reset to match.
                ht["red"] = 0;
                this.Form.Red.Value = 0;
                this.Form.btnRed.Text = "显示红冲单据";
                // This is the same ptypeid/parid rule as in BuyBackInPutAction.doConfirm: an empty
                // ptypeid sets both to "00000".
                if (ht["ptypeid"].ToString() == "")
                {
                    ht["parid"] = "00000";
                    ht["ptypeid"] = "00000";

                }
                else
                {
                    ht["parid"] = ht["ptypeid"].ToString();
                }

                // The date labels are updated before the conditions are copied into PageParams,
                // which later drill-downs read.
                this.Form.startdate.Text = ht["startdate"].ToString();
                this.Form.enddate.Text = ht["enddate"].ToString();
                // 设置查询条件的参数。
                ht.CopyTo(this.PageParams);
                // 刷新网格组件。
                GridPagerRefresh.doGridPagerRefresh(ht, null, null, this.Form.grid);
            };
        }

        /// <summary>
        /// 显示红冲单据。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void doRed(object sender, EventArgs e)
        {
            int red = 0;
            Carpa.Collections.IHashObject oldParams = this.Form.grid.Pager.QueryParams;
            Carpa.Collections.IHashObject ht = new HashObject();
            // The current state comes from the pager's last query, not from Form.Red. For example,
            // red 1 there leads to a refresh with red 0, and the button then reads "显示红冲单据".
            red = oldParams.GetValue<int>("red");
            if (red == 1)
            {
                this.Form.btnRed.Text = "显示红冲单据"; 
                ht["red"] = 0;
                this.Form.Red.Value = 0;
                // Only the red flag is passed to Refresh in either branch, and Form.Red is kept in
                // step for the detail and chart pages.
                this.Form.grid.Pager.Refresh(ht);
            }
            else
            {
                this.Form.btnRed.Text = "不显示红冲单据";
                this.Form.Red.Value = 1;
                ht["red"] = 1;
                this.Form.grid.Pager.Refresh(ht);
            }
        }


        #endregion
        

        #region 构造函数


        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="form">窗体</param>
        public PtypeBuyBackListAction(PtypeBuyBackListForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public PtypeBuyBackListAction()
        {
        }


        #endregion


        #region 加载


        /// <summary>
        /// 重载CreateForm。
        /// </summary>
        protected override PtypeBuyBackListForm CreateForm()
        {
            // Builds the form from the Stat/PtypeBuyBackList.gaml layout.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PtypeBuyBackListForm>("Stat/PtypeBuyBackList.gaml");
        }


        #endregion
    }
}
