/*
 * Edits per-warehouse upper, lower and alert stock quantities for one product shown in a paged
 * grid, saving each change through the server proxy. Values can be typed into the grid (dochange),
 * entered in a modal dialog for the selected row (doSetInput), or applied in one batch to the
 * products of the current query (doPlSet). Each save shows a waiting indicator, calls the service
 * asynchronously and acts on the result in a callback. doQuery reloads the grid with a new
 * warehouse and category filter, and doFormLoaded clears the category box.
 */
using System;
using SelneFen.Stock;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Utils;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Stock
{
    public class StockAlertSetDgAction : PageAction<StockAlertSetDgForm, CarpaServer.Stock.Proxy.StockAlertSetDgServiceProxy>
    {
        public StockAlertSetDgAction(StockAlertSetDgForm form)
            : base(form)
        {
        }

        public StockAlertSetDgAction()
        {
        }

        protected override StockAlertSetDgForm CreateForm()
        {
            return GamlReader.LoadForm<StockAlertSetDgForm>("Stock/StockAlertSetDg.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doSetInput(object sender, EventArgs e)
        {
           IHashObject row = Form.grid.SelectedRowData;
           if (row ==null)
               return;
           PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(StockAlertSetInputAction));
           // The dialog is prefilled with the row's current limits and a caption naming the row's
           // fullname; ntype 0 is passed unchanged.
           action.PageParams["caption"] = string.Format("输入该商品在【 {0} 】的库存上下限：", row["fullname"]);
           action.PageParams["ntype"] = 0;
           action.PageParams["uplimitqty"] = row["uplimitqty"];
           action.PageParams["downlimitqty"] = row["downlimitqty"];
           action.PageParams["orderqty"] = row["orderqty"];
           action.ExecuteModal();
           // The target warehouse comes from the warehouse box when it has text, and otherwise
           // falls back to the ktypeid page parameter.
           string ktypeid = string.Empty;
           if (!string.IsNullOrEmpty(Form.ktypeFullName.Value.ToString()))
           {
               ktypeid =  Form.ktypeFullName.Value.ToString() ;
           }
           else
           {
               ktypeid= this.PageParams.GetValue<string>("ktypeid", "");                     
           }
           action.Form.Ok += (sender1, e1) =>
           {
               var data = action.Form.SaveData();
               Service.ShowWaiting(Form, "请稍候...");
               // The dialog's sx, xx and kc go in as the upper, lower and alert values, in the
               // same order that dochange uses. The trailing comma is trimmed from the warehouse
               // list.
               Service.DealAlerm(Form.ptypeid.Value.ToString(), System.Convert.ToDecimal(data["sx"]), System.Convert.ToDecimal(data["xx"]), System.Convert.ToDecimal(data["kc"]), ktypeid.TrimEnd(','), delegate(int r)
               {
                   // A result of 0 means the save worked. In grid state only the current page
                   // reloads, and otherwise the whole query is refreshed. Any other result shows a
                   // save failure.
                   if (r == 0)
                       if (Form.grid.XWGridState ==XWGridState.STATE_GRID)
                           Form.grid.Pager.RefreshPage();
                       else
                           Form.grid.Pager.Refresh();
                   else
                       MessageBox.Show("保存数据失败！");
               });
           };
          
        }

       //批量设置
        public void doPlSet(object sender, EventArgs e)
        {
            // A selected row is required because its typeid and its current limits seed the batch
            // dialog.
            IHashObject row = Form.grid.SelectedRowData;
            if (row ==null)
                return;
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(StockAlermPlSetAction));
            action.PageParams["caption"] = "批量设置所有仓库库存上下限报警";
            action.PageParams["uplimitqty"] = row["uplimitqty"];
            action.PageParams["downlimitqty"] = row["downlimitqty"];
            action.PageParams["orderqty"] = row["orderqty"];
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var pageData = Form.grid.Pager.QueryParams.Clone();
                var data = action.Form.SaveData();                 
                // ptypeids and querytype are optional in the query and default to empty strings,
                // while fusercode and ffullname are read directly and must be present.
                string ptypeIds = pageData.ContainsKey("ptypeids") ? pageData.GetValue<string>("ptypeids") : "";
                string querytype = pageData.ContainsKey("querytype") ? pageData.GetValue<string>("querytype") : "";
                #region
                Service.ShowWaiting(Form, "请稍候...");
                // The query filters and the row's typeid select the products. Each of the three
                // groups then sends a value, a method and a decimal coefficient.
                Service.DealAlertPlSet(pageData["fusercode"].ToString(), pageData["ffullname"].ToString(), ptypeIds,
                    querytype, row["typeid"].ToString(), data["d11"].ToString(), data["d12"].ToString(), Convert.ToDecimal(data["d13"]),
                    data["d21"].ToString(), data["d22"].ToString(), Convert.ToDecimal(data["d23"]),
                    data["d31"].ToString(), data["d32"].ToString(), Convert.ToDecimal(data["d33"]),
                    delegate(IList r)
                    {
                        // r[0] is the status code, and 0 means full success. Codes -1 and -2
                        // report products whose lower alert is at or above the upper one, naming
                        // them from r[2] and r[1] respectively. Code -3 reports products with
                        // negative values (r[1]) as well as those inverted limits (r[2]). Any
                        // other code shows nothing.
                        switch (Convert.ToInt32(r[0]))
                        {
                            case 0:
                                new MessageBoxDelegate().doMessageBoxRefreshGrid("批量设置成功！", Form.grid);
                                break;
                            case -1:
                                new MessageBoxDelegate().doMessageBoxRefreshGrid(string.Format("商品：{0}...等库存下限报警大于等于上限！\n\n未对他们设置，其余商品设置成功！", r[2])
                           , Form.grid);
                                break;
                            case -2:
                                new MessageBoxDelegate().doMessageBoxRefreshGrid(string.Format("商品：{0}...等库存下限报警大于等于上限！\n\n未对他们设置，其余商品设置成功！", r[1])
                           , Form.grid);
                                break;
                            case -3:
                                new MessageBoxDelegate().doMessageBoxRefreshGrid(string.Format("商品：{0}...等库存上(下)限报警设置有负值！\n未对他们设置，其余商品设置成功！\n\n商品：{1}...等库存下限报警大于等于上限！\n未对他们设置，其余商品设置成功！", r[1], r[2])
                           , Form.grid);
                                break;
                        }


                    });
                #endregion
            };
        }
        /// <summary>
        /// 改变上下限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
       internal void dochange(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            IHashObject obj = Form.grid.SelectedRowData;
            if (obj == null)
                return;
            int selectedrowindex = Form.grid.SelectedRowIndex;
            // Missing values only set the edited cell's value to 0 and do not skip the check
            // below.
            if (obj["uplimitqty"] == null || obj["downlimitqty"] == null || obj["orderqty"] == null)
            {
                e.Value = 0;
            }
                // Convert.ToDecimal turns null into 0, and a zero limit counts as unset, so lower
                // >= upper is refused only when both are nonzero. For example, upper 10 with lower
                // 10 is refused, while upper 0 with lower 10 is saved.
                if (System.Convert.ToDecimal(obj["downlimitqty"]) != 0 && System.Convert.ToDecimal(obj["uplimitqty"]) != 0 && System.Convert.ToDecimal(obj["downlimitqty"]) >= System.Convert.ToDecimal(obj["uplimitqty"]))
                {
                    string strMsg = string.Format("第{0}行{1}仓库，下限设置大于等于了上限设置的值！！", ( selectedrowindex+1), obj["fullname"].ToString());
                    MessageBox.Show(strMsg, delegate()
                    {
                        // After the message, the edited field is restored to its old value in both
                        // the row object and the grid's selected row data, and focus returns to
                        // that cell.
                        obj[e.Column.DataField] = e.OldValue;
                        Form.grid.SetSelectedRowIndex(selectedrowindex, false);
                        Form.grid.ModifySelectedRowData(obj);
                        Form.grid.FocusSelectedRowColumn(e.Column.DataField);
                        IHashObject dd = Form.grid.SelectedRowData;
                        dd[e.Column.DataField] =  e.OldValue;
                    });
                }
                else
                {
                    Form.IsEnabled = false;
                    Service.ShowWaiting(Form, "请稍候...");
                    Service.DealAlerm(Form.ptypeid.Value.ToString(), System.Convert.ToDecimal(obj["uplimitqty"]), System.Convert.ToDecimal(obj["downlimitqty"]), System.Convert.ToDecimal(obj["orderqty"]), obj["typeid"].ToString(), delegate(int r)
                    {
                        // On success the page reloads, then focus moves to the cell after the
                        // edited column. When the row was not row 0, the original row is
                        // reselected first.
                        if (r == 0)
                            Form.grid.Pager.RefreshPage(delegate()
                       {
                           if (selectedrowindex == 0)
                           {
                               Form.grid.FocusedColumn = e.Column;
                               Form.grid.FocusNextCell();
                           }
                           else
                           {
                               Form.grid.SetSelectedRowIndex(selectedrowindex, false, delegate()
                                   {
                                       Form.grid.FocusedColumn = e.Column;
                                       Form.grid.FocusNextCell();
                                   });
                               
                           }
                       });

                        else
                            MessageBox.Show("保存数据失败！");
                    });
                    Form.IsEnabled = true;
                }
        }

       /// <summary>
       /// 查询
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       internal void doQuery(object sender, EventArgs e)
       {
           IHashObject paramJson = Form.SaveData(false, true);
           IHashObject dd = Form.grid.Pager.QueryParams.Clone();
           // Only the warehouse and category ids from the form replace those in a clone of the
           // current query, so the other filters stay in place for the refresh.
           dd["ktypeid"] = paramJson["ktypeid"];//仓库id
           dd["stypeid"] = paramJson["stypeid"];//商品分类id
           Form.grid.Pager.Refresh(dd);
       }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            // Both the text and the value are cleared so the category filter starts empty.
            Form.stypeFullName.Text = "";
            Form.stypeFullName.Value = "";
        }

    }
}
