/*
 * Drives a paged report of initial stock entries. Initialize fills hidden filter fields from the
 * page parameters and from system settings, and masks the price and amount columns unless the user
 * may see cost prices. doAdd and doEdit open the same modal edit action. The type "A" or "M" tells
 * that action whether it is adding or editing, and doEdit also passes the key of the selected row.
 * The grid pager is refreshed after an edit form reports Ok, or after the server answers a delete.
 * Export and print are each gated by their own permission flag.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using System;
using System.Windows.Controls;
using System.Windows.Browser;
using System.Windows;
using CarpaClient.Plug;
using Carpa.Net;
using CarpaServer.Service.Proxy;
using CarpaClient.Other;
using Galbenia.Windows.Common;
using CarpaServer;

namespace CarpaClient.Service
{
    /// <summary>
    /// 入库登记簿表主窗体
    /// </summary>
    public class StockFingerStarBaseAction : ReportBasePager<StockFingerStarBaseForm, StockFingerStarBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The costing method comes from system settings and is stored as a string, so the
            // report query receives it as a text parameter.
            this.Form.costing.Value = SysData.Costing.ToString();   //计价方式
            // When the caller passed no "typeid", the empty default leaves the product filter
            // blank.
            this.Form.ptypeid.Value = base.PageParams.GetValue<string>("typeid", ""); //获取传过来的商品typeid参数
            this.Form.ktypeid.Value = base.PageParams.GetValue<string>("ktypeid", ""); //获取传过来的商品仓库参数
            //权限
            this.Form.grid.FindColumn("price").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";//单价
            this.Form.grid.FindColumn("total").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";//金额
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_INI_GOODS_REPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_INI_GOODS_PRINT;
        }
        /// <summary>
        /// 新增
        /// </summary>
        public void doAdd(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockFingerStarEditAction), new object[0]);
            action.PageParams["ktypeid"] = this.Form.ktypeid.Value.ToString(); //传递仓库ID
            action.PageParams["ptypeid"] = this.Form.ptypeid.Value.ToString(); //传递商品ID：点入库登记簿调
            // "-1" stands for no existing detail row. The edit page treats it as a new entry with
            // no link to a master row.
            action.PageParams["goodsOrder"] = "-1";                            //新增时1-1相当于没有主从表关系
            action.PageParams["type"] = "A";                                   //表示新增过来的
            action.ExecuteModal();
            // The Ok handler is attached after ExecuteModal returns. When the edit form reports
            // Ok, the grid pager reloads the current page.
            action.Form.Ok += (sender2, e2) =>
            {
                this.Form.grid.Pager.Refresh();                              //查询数据
            };
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void doDel(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            // With no selected row, nothing is sent to the server.
            if (row == null)
                return;
            Service.Del(row, (DRow) =>
            {
                // The server's reply carries "re" and "msg". Only when re is 0 is the message
                // shown and the grid reloaded once the user dismisses it. Any other re value gets
                // no visible response here.
                if (DRow.GetValue<int>("re") == 0)
                {
                    string message = DRow["msg"].ToString();
                    Galbenia.Windows.Common.MessageBox.Show(message,
                        () =>
                        {
                            this.Form.grid.Pager.Refresh();
                        });
                }
            });

        }
        /// <summary>
        /// 修改
        /// </summary>
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject DRow = this.Form.grid.SelectedRowData;
            if (DRow == null)
                return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockFingerStarEditAction), new object[0]);
            action.PageParams["ktypeid"] = DRow["ktypeid"].ToString();      //传递仓库ID
            action.PageParams["ptypeid"] = DRow["ptypeid"].ToString();      //传递商品ID用于重新查询
            // The row's "goodsorder" value, together with the warehouse and product ids, lets the
            // edit page query the same entry again.
            action.PageParams["goodsOrder"] = DRow["goodsorder"].ToString();//传递此笔单据的detailindex用于重新查询
            action.PageParams["type"] = "M";                                //表示修改过来的
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
             {
                 this.Form.grid.Pager.Refresh();
             };
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        public void doClose(object sender, EventArgs e)
        {
            // Closing goes through DoOk, so the form closes with an Ok result rather than a
            // cancel.
            this.Form.DoOk();
        }
        /// <summary>
        /// 表格行提示
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The flag is passed as Convert.ToBoolean(1), which is true.
            new SetTipBaseTraveler(Convert.ToBoolean(1)).SetTipBase(sender, e);
        }
        public StockFingerStarBaseAction(StockFingerStarBaseForm form)
            : base(form)
        {
        }
        public StockFingerStarBaseAction()
        {
        }
        protected override StockFingerStarBaseForm CreateForm()
        {
            return GamlReader.LoadForm<StockFingerStarBaseForm>("Service/StockFingerStarBase.gaml");
        }
    }
}
