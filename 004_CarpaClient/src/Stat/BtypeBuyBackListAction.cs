/*
 * Drives a paged report of per-customer buy-back records. Initialize fills the date boxes from
 * PageParams and masks the money columns when the user lacks the cost-price limit. Drill-down
 * handlers open detail or line pages seeded from the grid and the page params. doInput opens a
 * criteria page modally, and that page's Ok writes the new dates into PageParams and reloads the
 * grid. doRed flips the "red" query flag and keeps the hidden Red field in step, so later line
 * drill-downs use the same setting.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stat.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;
using System.Windows;
using System.Windows.Browser;
using SelneFen.Stat;


namespace CarpaClient.Stat
{
    public class BtypeBuyBackListAction : ReportBasePager<BtypeBuyBackListForm, BtypeBuyBackListServiceProxy>
    {
        #region  构造函数
        public BtypeBuyBackListAction(BtypeBuyBackListForm form)
            : base(form)
        {

        }
        public BtypeBuyBackListAction()
        {
        }
        #endregion

        #region 创建窗体
        protected override BtypeBuyBackListForm CreateForm()
        {
            return GamlReader.LoadForm<BtypeBuyBackListForm>("Stat/BtypeBuyBackList.gaml");
        }
        #endregion

        #region 窗体初始事件
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // Without LIMIT_CHECKCOSTPRICE, these three money columns show "****" instead of their
            // values. With it, ReplaceText is empty.
            Form.grid.Columns["taxtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["inmoney"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["backmoney"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }
        #endregion

        #region 重载导出打印权限设置
        public override bool ExportLimit()
        {
            return Limit.LIMIT_BTYPE_BUYBACK_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BTYPE_BUYBACK_QUERY_PRINT;
        }

        #endregion


        #region 行鼠标事件
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }
        #endregion

        #region 显示详细


        /// <summary>
        /// The detail page gets the stock and stype ids under its own key names, followed by every
        /// entry of this page's PageParams.
        /// </summary>
        public void doShowDetail(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BuyBackDetailBaseAction));
            IHashObject params1 = new HashObject();
            params1["KTypeID"] = PageParams["ktypeid"].ToString();
            params1["Stypeid"] = PageParams["stypeid"].ToString();
            PageParams.CopyTo(params1);
            action.PageParams = params1;
            new DetailTwoTraveler("parid", "typeid").ShowDetail(this.Form.grid, action, Form.Action);
        }


        #endregion

        #region 显示明细


        ///   <summary>
        /// 进货查询报表显示明细
        ///  </summary>
        ///  <param name="sender"></param>
        ///  <param name="e"></param>
        public void doShowLine(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BtypeBuyBackLineAction));
            // The current red-reversal setting is passed on, so the line page matches what this
            // list shows.
            action.PageParams["red"] = Form.Red.Value;
            new LineTwoTraveler("btype", "dealbtypeid", "typeid", "00000").ShowLine(Form.grid, action);
        }
        #endregion
        #region 新建

        public void doInput(object sender, EventArgs e)
        {
            IHashObject calParams = new HashObject();
            // notre = 1 is set before PageParams are copied in. In
            // SendGoodsStatInputAction.doConfirm, notre 1 makes the input page just close with
            // DoOk instead of opening a new list.
            calParams["notre"] = 1;
            PageParams.CopyTo(calParams);
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BuyBackInPutAction));
            action.PageParams["ntype"] = "1";
            action.PageParams["inputType"] = "B";
            action.PageParams = calParams;
            action.ExecuteModal();
            // The Ok handler reads back the criteria the user entered and re-queries this same
            // grid in place.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject param = action.Form.SaveData();
                (this.Form as BtypeBuyBackListForm).startdate.Text = param["startdate"].ToString();
                (this.Form as BtypeBuyBackListForm).enddate.Text = param["enddate"].ToString();
                // The new criteria are merged into PageParams, so later drill-downs and doInput
                // calls start from them.
                param.CopyTo(this.PageParams);
                GridPagerRefresh.doGridPagerRefresh(param, null, null, this.Form.grid);
            };
        }


        #endregion

        #region 红冲
        public void doRed(object sender, EventArgs e)
        {
            int red=0;
            // The pager's current query holds the red flag that is in effect.
            IHashObject query = this.Form.grid.Pager.QueryParams ;
            IHashObject tem = new HashObject();
            red = query.GetValue<int>("red");
            // This is a toggle. For example, red 1 refreshes with red = 0 and relabels the button
            // "show red-reversed bills". Any other value, including 0, switches to 1.
            if (red == 1)
            {
                this.Form.btnRed.Text ="显示红冲单据";//根据值，更改按钮文本
                tem["red"] = 0;
                // The Red field is updated alongside the query so that doShowLine forwards the
                // same value.
                this.Form.Red.Value = 0;
                this.Form.grid.Pager.Refresh(tem);//点击按钮，刷新界面
            }
            else
            {
                this.Form.btnRed.Text = "不显示红冲单据";
                this.Form.Red.Value = 1;
                tem["red"] = 1;
                this.Form.grid.Pager.Refresh(tem);
            }

        } 
        #endregion
    }
}
