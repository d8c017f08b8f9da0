/*
 * Report page for picker efficiency statistics built on ReportBasePager. Initialize shows the date
 * range from PageParams in the header labels. Export and print are gated by the matching Limit
 * flags. Row hover sets tips, and the two drill-downs open bill-level and line pages keyed by
 * etypeid. doInput reopens the conditions dialog with a copy of the current parameters. On OK it
 * updates the header dates, replaces an "all bill types" choice with the explicit list, clears
 * parid and refreshes the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using CarpaClient.Plug;
using Carpa.Collections;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using CarpaServer.Logistics.Proxy;
/// <summary>
/// 配货员效率统计
/// </summary>
namespace CarpaClient.Logistics
{
    public partial class PickingGoodsKPI_TreeAction : ReportBasePager<PickingGoodsKPI_TreeForm, PickingGoodsKPI_TreeServiceProxy>
    {
        public override void Initialize()
        {
            // The header labels are filled after the base setup, from the startdate and enddate
            // values passed in.
            base.Initialize();
             ((LabelBase)Form.startdate).Text = PageParams["startdate"].ToString(); ;
             ((LabelBase)Form.enddate).Text=PageParams["enddate"].ToString();;           
        }
        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STORAGE_KPIPICKING_EXPORT;
        }
        /// <summary>
        /// 打印权限点
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STORAGE_KPIPICKING_PRINT;
        }
    
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }
        /// <summary>
        /// 钻查到订单统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doShowDetail(object sender, EventArgs e)
        {
            // The selected row's etypeid is passed as etypeid to the bill-level page opened from
            // this grid.
            new DetailTwoTraveler("etypeid", "etypeid")
                .ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(PickingGoodsKPI_BillAction)), Form.Action);
        }
        /// <summary>
        /// 钻查到效率统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doShowLine(object sender, EventArgs e)
        {
            // Opens the line page from the selected row's employee and etypeid values.
            new LineTwoTraveler("employee", "etypeid", "etypeid", "00001")
                .ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(PickingGoodsKPI_lineAction)));
        }
      internal void doInput(object sender, EventArgs e)
      {
          IHashObject pageParams = new HashObject();   //传参数
          // Copies into a new hash so that adding notre does not change this page's own
          // PageParams.
          PageParams.CopyTo(pageParams);
          pageParams["notre"] = 1;
          PageAction action =ObjectFactory.Create<PageAction>(typeof(PickingGoodsKPI_InputAction));
          action.PageParams = pageParams;    //传参数;
          action.ExecuteModal(); //以模态窗口方式显示当前窗口
          action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
          {
              // The new conditions are read from the dialog's form, not from the copy passed in.
              IHashObject pageparams = action.Form.SaveData();
              ((LabelBase)Form.startdate).Text = pageparams["startdate"].ToString();    //表头赋值
              ((LabelBase)Form.enddate).Text = pageparams["enddate"].ToString();      //表头赋值
              if (action is PickingGoodsKPI_InputAction)
              {
                  PickingGoodsKPI_InputAction inputAction = action as PickingGoodsKPI_InputAction;
                  // When the dialog reports that all bill types are chosen, billtype is replaced
                  // by the explicit list from GetBillTypes before the refresh.
                  if (inputAction.IsBillTypeAll(pageparams))
                  {
                      pageparams["billtype"] = inputAction.GetBillTypes();
                  }
              }
              pageparams["parid"] = "";
              // The grid is reloaded with the dialog's conditions, so the header dates and the
              // data stay in step.
              GridPagerRefresh.doGridPagerRefresh(pageparams, null, null, Form.grid);
          };

      }
        #region "========【构造函数】========"

        public PickingGoodsKPI_TreeAction(PickingGoodsKPI_TreeForm form)
            : base(form) { }
        public PickingGoodsKPI_TreeAction() { }

        #endregion

        protected override PickingGoodsKPI_TreeForm CreateForm()
        {
            return GamlReader.LoadForm<PickingGoodsKPI_TreeForm>("Logistics/PickingGoodsKPI_Tree.gaml");
        }

    }
}
