/*
 * Queries stock limit warnings into a grid and turns them into a purchase order. ShowData checks
 * that a warehouse is chosen and adds UpOrDown from the page's mode before refreshing the grid.
 * The public SaveToOrder checks the last query's ctypeid and the RowsCount total, may ask for
 * confirmation, then calls the private SaveToOrder. That method builds bill parameters from the
 * same query and calls GetVchNumber. ShowData must run first, since order creation reads the
 * grid's stored query params.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Resources;
using Galbenia.Windows.Controls.Primitives;
using CarpaServer;
using Carpa;
using CarpaClient.Selector;
using CarpaClient.Service;
using CarpaClient.Stock;
using Carpa.Net;
using CarpaServer.Stock.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Stock
{
    public class UpDownWarnAction : PageAction<UpDownWarnForm, UpDownWarnServiceProxy>
    {
        public UpDownWarnAction(UpDownWarnForm form)
            : base(form)
        {
        }

        public UpDownWarnAction()
        {
        }

        protected override UpDownWarnForm CreateForm()
        {
            return GamlReader.LoadForm<UpDownWarnForm>("Stock/UpDownWarn.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

         internal void ShowData(object sender, EventArgs e)
        {
            // The query is built on a clone of the form data, and UpOrDown is added to that clone.
            IHashObject queryParam = base.Form.SaveData().Clone();
            if (queryParam["ktypeid"].ToString() == "")
            {
                Galbenia.Windows.Common.MessageBox.Show("请选择仓库信息！");
                // Focus goes to the branch box if it is empty, otherwise to the warehouse box.
                if (base.Form.Branch.Text == "")
                    base.Form.Branch.Focus();
                else
                    base.Form.sKtype.Focus();
                return;
            }
            // Mode "U" sends 0; any other mode sends 1.
            queryParam["UpOrDown"] = base.PageParams["mode"].ToString() == "U" ? 0 : 1;
            base.Form.GetControl<DataGrid>("UpDownWarnGrid").Pager.Refresh(queryParam);
        }

        internal void SaveToOrder(object sender, EventArgs e)
        {
            if (base.Form.UpDownWarnGrid.RecordCount < 1)
                return;

           // ctypeid comes from the last query and must have at least five characters for
           // Substring(0,5). A "00004" prefix is refused with a message.
           if (base.Form.UpDownWarnGrid.Pager.QueryParams["ctypeid"].ToString().Substring(0,5) == "00004")
           {
               Galbenia.Windows.Common.MessageBox.Show("不能为加盟商机构生成采购订单！");
               return;
           }
            // The total count is read from the selected row's RowsCount column.
            int RowCount = System.Convert.ToInt32(base.Form.UpDownWarnGrid.SelectedRowData["RowsCount"]);
            if (RowCount > 10000)
            {
                Galbenia.Windows.Common.MessageBox.Show("记录总数量超过10000条，不支持自动生成订单，请重新设置过滤条件并查询记录后再试！");
                return;
            }
            else if (RowCount >= 1500 && RowCount <= 10000)
            {
                // The estimate uses integer division plus two. For example, RowCount 2500 gives
                // 2500/1000 = 2, plus 2, which is 4 minutes.
                Galbenia.Windows.Common.MessageBox.Ask("记录总数量较大，本次生成订单将花费约" + System.Convert.ToInt32((RowCount / 1000) + 2).ToString() + "分钟，请您耐心等待！\n确定继续生成订单吗？", new string[] { "确定", "取消" }, delegate(int i_result)
                {
                    // Index 0 is the first button, "确定" (confirm). Cancel closes without creating
                    // an order.
                    if (i_result == 0)
                    {
                        SaveToOrder();
                    }
                });
                return;
            }

            SaveToOrder();
        }

        private void SaveToOrder()
        {
            this.Service.Timeout = 900;//设置超时时间为15分钟
            string iBillRowCount = base.ServerContext["iBillRowCount"].ToString();
            IHashObject clientParams = base.Form.UpDownWarnGrid.Pager.QueryParams;
            // A warehouse or supplier id of "00000" is sent as an empty string; other ids pass
            // through unchanged.
            string storehouse = (clientParams["ktypeid"].ToString() == "00000" ? "" : clientParams["ktypeid"].ToString());
            string supplynm = (clientParams["ptypeid"].ToString() == "00000" ? "" : clientParams["ptypeid"].ToString());

            IHashObject BillParam = new HashObject();
            BillParam["vchtype"] = 7;

            // The bill date is today's local date in yyyy-MM-dd form.
            BillParam["date"] = DateTime.Now.Date.ToString("yyyy-MM-dd");

            BillParam["ismustnosame"] = 1;
            BillParam["ktypeid"] = storehouse;
            BillParam["ptypeid"] = supplynm;

            base.Service.GetVchNumber(BillParam,
                        delegate(bool result)
                        {
                            // Only a true result shows the success message; a false result shows
                            // nothing.
                            if (result==true)
                            Galbenia.Windows.Common.MessageBox.Show("生成采购订单成功！");
                        });
        }
    }
}
