/*
 * Drives a paged report of per-customer sales returns. It mirrors the buy-back list but uses the
 * startDate and endDate keys, a chkRed query flag and a ckRed form field. Initialize fills the
 * date boxes from PageParams. Drill-downs open a detail page with fixed default flags or a line
 * page carrying the red and category filters. doInput opens the return-criteria page modally; its
 * Ok merges the new criteria into PageParams and reloads the grid. doRed toggles chkRed in the
 * pager query and keeps ckRed in step.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stat.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;
using System.Windows;
using SelneFen.Stat;


namespace CarpaClient.Stat
{
    public class StatBtypeSellBackListAction : ReportBasePager<StatBtypeSellBackListForm, StatBtypeSellBackListServiceProxy>
    {
        #region 构造函数
        public StatBtypeSellBackListAction(StatBtypeSellBackListForm form)
            : base(form)
        {

        }
        public StatBtypeSellBackListAction()
        {
        }
        #endregion

        #region 创建窗体
        protected override StatBtypeSellBackListForm CreateForm()
        {
            return GamlReader.LoadForm<StatBtypeSellBackListForm>("Stat/StatBtypeSellBackList.gaml");
        }
        #endregion

        #region 窗体初始事件
        public override void Initialize()
        {
            base.Initialize();
            // The keys here are camel-cased (startDate, endDate), unlike the buy-back list. The
            // doInput Ok handler reads the same spelling.
            Form.startdate.Text = PageParams["startDate"].ToString();
            Form.enddate.Text = PageParams["endDate"].ToString();
        }
        #endregion

        #region 重载导出打印权限设置
        public override bool ExportLimit()
        {
            return Limit.LIMIT_BTYPE_SALE_SUM_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BTYPE_SALE_SUM_QUERY_PRINT;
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
        /// The detail page gets fixed defaults: notre 1, chkDx and chkPf 0, ShowBillType "0" and
        /// urltype "sellback". All of this page's PageParams are copied in after them.
        /// </summary>
        public void doShowDetail(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StatTypeDetailBaseAction));
            IHashObject params1 = new HashObject();
            params1["KTypeID"] = PageParams["ktypeid"].ToString();
            params1["Stypeid"] = PageParams["stypeid"].ToString();
            params1["notre"] = 1;
            params1["chkDx"] = 0;
            params1["chkPf"] = 0;
            params1["ShowBillType"] = "0";
            // The page's inputType value is forwarded under the lower-case key inputtype.
            params1["inputtype"] = PageParams["inputType"];
            params1["urltype"] = "sellback";
            PageParams.CopyTo(params1);
            action.PageParams = params1;
            new DetailTwoTraveler("parid", "typeid").ShowDetail(this.Form.grid, action, Form.Action);
        }
        #endregion

        #region 显示明细


        ///   <summary>
        /// 销售查询报表显示明细
        ///  </summary>
        ///  <param name="sender"></param>
        ///  <param name="e"></param>
        public void doShowLine(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StatBtypeSellBackLineAction));
            // The line page inherits both the red-reversal flag shown on the form and the product
            // category filter from PageParams.
            action.PageParams["chkRed"] = this.Form.ckRed.Value;
            action.PageParams["ptypecategoryid"] = PageParams.GetValue<string>("ptypecategoryid");
            new LineTwoTraveler("btype", "dealbtypeid", "typeid", "00000").ShowLine(Form.grid, action);
        }
        #endregion
        #region 新建

        public void doInput(object sender, EventArgs e)
        {
            IHashObject calParams = new HashObject();
            // notre = 1 goes in first, and the page params are copied in after it.
            calParams["notre"] = 1;
            PageParams.CopyTo(calParams);
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StatSellBackInputAction));
            // PageParams is replaced before the three values are set, so they reach the input
            // page along with calParams.
            action.PageParams = calParams;
            action.PageParams["ntype"] ="1";
            action.PageParams["flag"] ="p";
            action.PageParams["inputType"] ="B";
            action.ExecuteModal();
            // The Ok handler pulls the criteria back from the input form, updates the date boxes,
            // and re-queries this grid in place.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject param = action.Form.SaveData();
                (this.Form as StatBtypeSellBackListForm).startdate.Text = param["startDate"].ToString();
                (this.Form as StatBtypeSellBackListForm).enddate.Text = param["endDate"].ToString();
                // Merging the criteria into PageParams keeps later drill-downs consistent with the
                // refreshed grid.
                param.CopyTo(this.PageParams);
                GridPagerRefresh.doGridPagerRefresh(param, null, null, this.Form.grid);
            }; 
        #endregion
        }
        #region 红冲
        public void doRed(object sender, EventArgs e)
        {
            int red=0;
            IHashObject query = this.Form.grid.Pager.QueryParams ;
            IHashObject tem = new HashObject();
            // The current flag is read from the pager's query, not from the form.
            red = query.GetValue<int>("chkRed");
            // A value of 1 switches to 0 and relabels the button "show red-reversed bills". Any
            // other value switches to 1. The ckRed field follows in each branch, so doShowLine
            // sends the matching value.
            if (red == 1)
            {
                this.Form.btnRed.Text ="显示红冲单据";//根据值，更改按钮文本
                tem["chkRed"] = 0;
                this.Form.ckRed.Value =0;
                this.Form.grid.Pager.Refresh(tem);//点击按钮，刷新界面
            }
            else
            {
                this.Form.btnRed.Text = "不显示红冲单据";
                tem["chkRed"] =1;
                this.Form.ckRed.Value =1;
                this.Form.grid.Pager.Refresh(tem);
            }

        } 
        #endregion





    }
}
