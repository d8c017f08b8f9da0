/*
 * Drives a paged report of goods spread across storage locations, with several header pagers.
 * Initialize hides the show-zero button and hooks a pre-bind step that removes footer replacement
 * text from every column. Handlers filter by product, re-query with a unit conversion, toggle
 * zero-quantity rows, and delegate multi-head paging and summaries to MultiHeadPagerEvent. The
 * full print asks for confirmation before it runs. SetContrlVisbileBySystem hides the multi-unit
 * columns when that feature is off.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;


namespace CarpaClient.Stock
{
   public class CargoDistributeinputLineAction : ReportBasePager<CargoDistributeinputLineForm,CargoDistributeinputLineServiceProxy>
    {
       #region 构造函数
       public CargoDistributeinputLineAction(CargoDistributeinputLineForm form)
           : base(form)
       {

       }
       public CargoDistributeinputLineAction()
       {
       }
       #endregion 

       #region 创建窗体
       protected override CargoDistributeinputLineForm CreateForm()
       {
           return GamlReader.LoadForm<CargoDistributeinputLineForm>("Stock/CargoDistributeinputLine.gaml");
       }
       #endregion

       #region 窗体初始事件
       public override void Initialize()
       {
           base.Initialize();

           // The show-zero button starts hidden, paired with the hide-zero button that
           // doShowZeroQty and doHiddenZeroQty swap.
           this.Form.btnShowZero.IsVisible = false;
           // The handler runs before every data bind, so footer replacement text is cleared again
           // on each refresh.
           this.Form.grid.BeforeDataBind += new EventHandler(grid_BeforeDataBind);
       }
       #endregion

       #region 行鼠标事件
       public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
       {
           new SetTipLineTraveler().Set(sender, e);
       }
       #endregion

       #region 显示详细
       public void doShowDetail(object sender, EventArgs e)
       {
       }
       #endregion

       #region 过滤
       public void doQuery(object sender, EventArgs e)
       {
           new FilterTraveler("ptype").Filter(this.Form.grid);
       }
       #endregion

       #region 量单位转换
       /// <summary>
       /// The query is rebuilt from the whole form, with unitconvert set from the unit selector, so
       /// the other criteria stay in effect.
       /// </summary>
       public void doonchange(object sender, EventArgs e)
       {
           IHashObject args = Form.SaveData();
           args["unitconvert"] = Form.unit.Value.ToString();
           this.Form.grid.Pager.Refresh(args);
       }
       #endregion

       #region 重载导出打印权限设置
       public override bool ExportLimit()
       {
           return Limit.LIMIT_DEPOSITORY_DISTRIBUTING_SEARCH_EXPORT;
       }

       public override bool PrintLimit()
       {
           return Limit.LIMIT_DEPOSITORY_DISTRIBUTING_SEARCH_PRINT;
       }



       #endregion

       #region 打印所有商品的货位分布状况，数据量大时，让程序等待
       public void doFullReportBeforeExecute(object sender, EventArgs e)
       {
           // When the button is hidden, nothing runs and no prompt appears.
           if (!(sender as Button).IsVisible) return;

           // The button's Action runs only after the user confirms the warning about large print
           // jobs.
           MessageBoxConfirm.ConfirmOk("您选择了打印所有商品的货位分布状况，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？",
              delegate { (sender as Button).Action.Execute(); }
          );
       } 
       #endregion

       #region 显示为零汇总

       /// <summary>
       /// showzeroqty "0" is sent here and "1" in doHiddenZeroQty. The button swap is passed as a
       /// callback to the pager refresh, so the visible button changes together with the reload.
       /// </summary>
       public void doShowZeroQty(object sender, EventArgs e)
       {
           IHashObject args = new HashObject();
           args["showzeroqty"] ="0";
           this.Form.grid.Pager.Refresh(args, new Action(() => { this.Form.btnHiddenZero.IsVisible = true; this.Form.btnShowZero.IsVisible = false; }));

       }


       public void doHiddenZeroQty(object sender, EventArgs e)
       {
           IHashObject args = new HashObject();
           args["showzeroqty"] ="1";
           this.Form.grid.Pager.Refresh(args, new Action(() => { this.Form.btnHiddenZero.IsVisible = false; this.Form.btnShowZero.IsVisible = true; }));

       }
       private void SetZeroQtyShown()
       {
           this.Form.btnHiddenZero.IsVisible = true;
           this.Form.btnShowZero.IsVisible = false;
       }

       private void SetZeroQtyHidden()
       {
           this.Form.btnHiddenZero.IsVisible = false;
           this.Form.btnShowZero.IsVisible = true;
       }
       #endregion
       #region 多头分页
       /// <summary>
       /// 分页事件
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       public void doCustomerPageIndexChanged(object sender, EventArgs e)
       {
           // Page changes of the customer pager are forwarded under the intBpageNo parameter to
           // reload the grid.
           new MultiHeadPagerEvent().doPagerIndexChanged(sender as DataPager, "intBpageNo", this.Form.grid);
       }

       /// <summary>
       /// 合计一行赋值
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       public void doSummaryLoaded(object sender, EventArgs e)
       {
           // The summary row is filled through the customer pager pgCustomer.
           new MultiHeadPagerEvent().doSummaryLoaded(sender as XWGrid, Form.pgCustomer);
       }
       /// <summary>
       /// Setting FooterReplaceText to null on every column makes footers show their actual values.
       /// </summary>
       private void grid_BeforeDataBind(object sender, EventArgs e)
       {
           foreach (Column i in ((sender as XWGrid).Columns))
           {
               i.FooterReplaceText = null;
           }
       }
       #endregion

       protected override void SetContrlVisbileBySystem()
       {
           base.SetContrlVisbileBySystem();
           // When multiple units are not shown, the total-units quantity and unit-name columns are
           // hidden, after the base visibility rules have been applied.
           if (!isShowMulUnit)
           {
               this.Form.grid.FindColumn("totalnqty").IsVisible = false;
               this.Form.grid.FindColumn("ufullname").IsVisible = false;
           }
       }


    }
}
