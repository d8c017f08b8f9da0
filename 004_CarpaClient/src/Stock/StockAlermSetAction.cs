/*
 * Backs the stock alarm settings page. It is a pager over a grid of products with upper limit,
 * lower limit and order quantity, and its button and cell-edit handlers send edits to the service
 * proxy. Most handlers open a modal dialog and act in its Ok handler, calling DealAlerm or
 * DealAlertPlSet and then refreshing the grid's pager. Bulk and detail actions read a clone of the
 * pager's current QueryParams, so they apply to the filter the user has set up. In cell edits and
 * bulk setting, the form is disabled while the server call runs and is re-enabled in the callback.
 */
using System;
using SelneFen.Stock;
using System.Collections.Generic;
using System.Windows;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Service;
using CarpaServer.Stock.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.ImportOCX;
using CarpaClient.PriceInfo;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Stock
{
    public class StockAlermSetAction : ReportBasePager<StockAlermSetForm, StockAlermSetServiceProxy>
    {
        public StockAlermSetAction(StockAlermSetForm form)
            : base(form)
        {
        }

        public StockAlermSetAction()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            // The batch import button is shown only when the user holds the batch-import
            // permission; doImport checks the same permission again.
            Form.btnImport.IsVisible = Limit.LIMIT_STOCKALERM_BATCHIMPORT;   //导入批量按钮
        }


        public void doFormLoaded(object sender, EventArgs e)
        {
            // An incoming "dr" page parameter opens the import definition straight away.
            // BeginInvoke queues the call on the dispatcher, so it runs after the loaded handler
            // returns rather than during it.
            if (this.PageParams.ContainsKey("dr"))
            {
                //打开导入文件定义
                Form.Dispatcher.BeginInvoke(() => this.doImport(sender, e));//这里需要加载后再打开导入文件定义
            }
        }
        /// <summary>
        /// Export and print rights come from this page's own Limit flags, overriding the base
        /// pager's checks.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_QP_STOCKALERM_SET_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_QP_STOCKALERM_SET_PRINT;
        }
        //商品多选筛选框变化
        public void doFilter(object sender, EventArgs e)
        {
            // Clearing querytype first means the product filter below runs without the
            // multi-select mode left by doMutipleSelect.
            Form.grid.Pager.QueryParams.Remove("querytype");//解决点别的命令后再回到设置页面就成空白了
            Form.grid.Pager.QueryParams.Remove("ptypeids");//解决点别的命令后再回到设置页面就成空白了
            new FilterTraveler("ptype").PtypeNoEntryCodeFilter(this.Form.grid);
        }
        //商品多选
        public void doMutipleSelect(object sender, EventArgs e)
        {
            // Opens the product picker with fixed type and flag parameters; its Ok handler turns
            // the chosen ids into grid query parameters.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PmPriceInfoFilterPTypeAction));
            action.PageParams["typename"] = "mfavptype";
            action.PageParams["params"] = "flag=1";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
                                  {
                                      IHashObject q = new HashObject();
                                      IHashObject re=action.Form.SaveData();
                                      // The cast with as yields null when the value is not a
                                      // string, and the null check below treats that like an empty
                                      // selection.
                                      string ptypeids = re["ptypeid"] as string;
                                      // Example: a picker result with ptypeid "12,15" gives
                                      // querytype "mutiplequery"; an empty or missing ptypeid
                                      // gives querytype "".
                                      if (!string.IsNullOrEmpty(ptypeids))//多个ptypeid非空，说明是多行过滤
                                          q["querytype"] = "mutiplequery";
                                      else
                                          q["querytype"] = "";
                                      // A missing ptypeid key becomes an empty string, so the
                                      // refresh always sends both keys.
                                      q["ptypeid"] = re.ContainsKey("ptypeid")?re["ptypeid"]:string.Empty;
                                      Form.grid.Pager.Refresh(q);//刷新查找条件
                                  };
        }
        //设置商品库存报警
        public void doSetHj(object sender, EventArgs e)
        {
            // Every set handler works on the selected row and does nothing when no row is
            // selected.
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockAlertSetInputAction));
            // The dialog is seeded with the row's current three quantities so the user edits
            // existing values. ntype 1 marks the all-warehouses mode mentioned in the existing
            // comment.
            action.PageParams["caption"] = string.Format("商品【 {0} 】的全部库存上下限：",row["fullname"]);
            action.PageParams["ntype"] = 1;//对应与设置全部库存还是单个库存的a.sno 
            action.PageParams["uplimitqty"] = row["uplimitqty"];//对应与设置全部库存还是单个库存的a.sno 
            action.PageParams["downlimitqty"] = row["downlimitqty"];//对应与设置全部库存还是单个库存的a.sno 
            action.PageParams["orderqty"] = row["orderqty"];//对应与设置全部库存还是单个库存的a.sno 
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject q = action.Form.SaveData();
                Service.ShowWaiting(Form, "请稍候...");
                // The dialog's sx, xx and kc fields go to DealAlerm in the same order dochange
                // uses: upper limit, lower limit, then order quantity.
                Service.DealAlerm(row["typeid"].ToString(), Convert.ToDecimal(q["sx"]), Convert.ToDecimal(q["xx"]), Convert.ToDecimal(q["kc"]), "00000",
                   r =>
                   {
                       // A result of 0 means success. In modify-table state the whole pager
                       // reloads, while in browse state only the current page is refreshed. Any
                       // other result shows the save-failed message and leaves the grid untouched.
                       if (r == 0)
                           if (Form.grid.XWGridState == XWGridState.ModifyTable)//页面处于修改模式
                               Form.grid.Pager.Refresh();
                           else//页面处于浏览模式
                               Form.grid.Pager.RefreshPage();
                       else
                           MessageBox.Show("保存数据失败！");
                   }
                    );
            };
        }

        #region 批量设置

        //设置批量库存报警
        public void doSetPl(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockAlermPlSetAction));
            action.PageParams["caption"] = "批量设置所有仓库库存上下限报警";
            action.PageParams["uplimitqty"] = row["uplimitqty"];//对应与设置全部库存还是单个库存的a.sno 
            action.PageParams["downlimitqty"] = row["downlimitqty"];//对应与设置全部库存还是单个库存的a.sno 
            action.PageParams["orderqty"] = row["orderqty"];//对应与设置全部库存还是单个库存的a.sno 
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
                                  {
                                      // The query parameters are cloned when Ok fires, so the bulk
                                      // call targets the products the grid is filtered to at that
                                      // moment, narrowed further by ptypeid and querytype from a
                                      // multi-select.
                                      IHashObject filter = Form.grid.Pager.QueryParams.Clone();//记录搜索条件
                                      IHashObject q = action.Form.SaveData();
                                      // Missing ptypeid or querytype keys become empty strings.
                                      // usercode and fullname are read from the filter without a
                                      // key check.
                                      string ptypeids = filter.ContainsKey("ptypeid") ? filter.GetValue<string>("ptypeid") : "";
                                      string querytype = filter.ContainsKey("querytype") ? filter.GetValue<string>("querytype") : "";
                                      //批量设置调用存储过程
                                      this.Form.IsEnabled = false;
                                      this.Service.ShowWaiting(this.Form, "请稍候...");
                                      // The nine dialog values are passed as three groups of two
                                      // strings and a decimal, d11 to d13, d21 to d23 and d31 to
                                      // d33.
                                      Service.DealAlertPlSet(filter["usercode"].ToString(), filter["fullname"].ToString(), ptypeids, querytype, "00000",
                                          q["d11"].ToString(), q["d12"].ToString(), Convert.ToDecimal(q["d13"]), q["d21"].ToString(), q["d22"].ToString(), Convert.ToDecimal(q["d23"]), q["d31"].ToString(), q["d32"].ToString(), Convert.ToDecimal(q["d33"]),
                                       r =>
                                       {
                                           // r[0] is the result code. r[1] holds names of products
                                           // with negative limits and r[2] names where the lower
                                           // limit is not below the upper. Code -3 reports both
                                           // lists.
                                           switch (Convert.ToInt32(r[0]))
                                           {
                                               case 0:
                                                   new MessageBoxDelegate().doMessageBoxRefreshGrid("批量设置成功！", Form.grid);
                                                   break;
                                               case -1://下限大于等于上限
                                                   new MessageBoxDelegate().doMessageBoxRefreshGrid(string.Format("商品：{0}...等库存下限报警大于等于上限！\n\n未对他们设置，其余商品设置成功！", r[2]), Form.grid);
                                                   break;
                                               case -2://一个设置为负数
                                                   new MessageBoxDelegate().doMessageBoxRefreshGrid(string.Format("商品：{0}...等库存上(下)限报警设置有负值！\n\n未对他们设置，其余商品设置成功！", r[1]), Form.grid);
                                                   break;
                                               case -3://两个同时出现
                                                   new MessageBoxDelegate().doMessageBoxRefreshGrid(string.Format("商品：{0}...等库存上(下)限报警设置有负值！\n未对他们设置，其余商品设置成功！\n\n商品：{1}...等库存下限报警大于等于上限！\n未对他们设置，其余商品设置成功！", r[1], r[2]), Form.grid);
                                                   break;

                                           }
                                           // Runs after the switch for every result code,
                                           // including codes the switch does not list, which show
                                           // no message.
                                           this.Form.IsEnabled = true;                                  }
                                         );
                                  };
        }
        #endregion
        //设置明细库存报警
        public void doSetDg(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;//如果没有选择则返回
            // The cloned filter carries the main grid's search so the detail dialog can apply
            // per-warehouse changes to the same product set.
            IHashObject filter = Form.grid.Pager.QueryParams.Clone();//记录搜索条件
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockAlertSetDgAction));
            action.PageParams["caption"] = string.Format("商品【 {0} 】的各库存报警设置情况表：",row["fullname"]);
            // An empty ptypeids tells the detail dialog to cover all products rather than a
            // multi-selected set.
            action.PageParams["ptypeids"] = filter.ContainsKey("ptypeid") ? filter.GetValue<string>("ptypeid") : "";//对应批量设置的typeid，为空时表示全部设置
            action.PageParams["ptypeid"] = row["typeid"];//对应商品typeid
            action.PageParams["usercode"] = row["usercode"];//对应商品code
            action.PageParams["fullname"] = row["fullname"];//对应商品name
            action.PageParams["unit1"] = row["unit1"];//对应商品单位
            action.PageParams["fusercode"] = filter["usercode"];//批量设置的lcode
            action.PageParams["ffullname"] = filter["fullname"];//批量设置的lname
            action.PageParams["querytype"] = filter.ContainsKey("querytype") ? filter.GetValue<string>("querytype") : "";
            action.ExecuteModal();
        }
        protected override StockAlermSetForm CreateForm()
        {
          // Builds the form from its GAML layout file.
          return  GamlReader.LoadForm<StockAlermSetForm>("Stock/StockAlermSet.gaml");
        }

        internal void btnstopClick(object sender, EventArgs e)//显示停用商品
        {
            // Displaystop toggles between "" and "0". Each click flips it and sets the button
            // caption to the opposite choice.
            string stop = ((object)Form.Displaystop.Value).ToString();//定义一个变量，用于判断是否点击了显示停用商品
            if (stop == "")
            {
                Form.Displaystop.Value = "0";
                Form.btnstop.Text = "显示停用商品";
            }
            else
            {
                Form.Displaystop.Value = "";
                Form.btnstop.Text = "不显示停用商品";
            }
            // The refresh sends only displaystop as the query parameter for this reload.
            IHashObject queryParam = new HashObject();
            queryParam["displaystop"] = ((object)Form.Displaystop.Value).ToString();
            Form.grid.Pager.Refresh(queryParam);
        }

        /// <summary>
        /// Runs after a cell in the limits grid changes, checks the row's limits and saves them at
        /// once.
        /// </summary>
        internal void dochange(object sender, ColumnChangeEventArgs e)
        {
            var obj = Form.grid.SelectedRowData;
            if (obj == null) return;
            var selectedrowindex = Form.grid.SelectedRowIndex;
            // If any of the three quantities is null, the edited cell's value is set to 0 before
            // the limit check.
            if (obj["uplimitqty"] == null || obj["downlimitqty"] == null || obj["orderqty"] == null)
            {
                e.Value = 0;//当新输的上下限没有数值时，则赋值为0
            }
            // A zero limit counts as unset and skips the check. Example: lower 50 and upper 30 is
            // rejected, but lower 50 and upper 0 is saved.
            if (Convert.ToDecimal(obj["downlimitqty"]) != 0 && Convert.ToDecimal(obj["uplimitqty"]) != 0 && Convert.ToDecimal(obj["downlimitqty"]) >= Convert.ToDecimal(obj["uplimitqty"]))
            {
                // The shown row number is one-based, so SelectedRowIndex 0 is reported as row 1.
                String str = string.Format("第{0}行{1}仓库，下限设置大于等于了上限设置的值！！",selectedrowindex+1,obj["fullname"].ToString());
                MessageBox.Show(str,
                    () =>
                        {
                            // The old value is written into the captured row, pushed back into the
                            // grid, and then written again into the row the grid returns after
                            // reselecting.
                            obj[e.Column.DataField] = e.OldValue;//恢复原值
                            Form.grid.SetSelectedRowIndex(selectedrowindex);
                            Form.grid.ModifySelectedRowData(obj);//响应的应该响应一个修改东西，不然后面设置的时候可能会出问题
                            Form.grid.FocusSelectedRowColumn(e.Column.DataField);
                            IHashObject row = Form.grid.SelectedRowData;//恢复obj的Key,value
                            row[e.Column.DataField] = e.OldValue;
                            return;
                        }
                        );
            }
            else
            {
                //操作库存报警设置
                Form.IsEnabled = false;
                Service.ShowWaiting(Form, "请稍候...");
                // The three quantities go to the server as typed in the grid; the same call serves
                // the dialog path in doSetHj.
                Service.DealAlerm(obj["typeid"].ToString(), Convert.ToDecimal(obj["uplimitqty"]), Convert.ToDecimal(obj["downlimitqty"]), Convert.ToDecimal(obj["orderqty"]), "00000",
                    r =>
                        {
                            if (r == 0)
                            {
                                IHashObject q = Form.grid.Pager.QueryParams.Clone();
                                // On success only the current page reloads with the current query,
                                // and the form is re-enabled in that refresh's completion
                                // callback, not before.
                                Form.grid.Pager.RefreshPage(q, () => {
                                                                Form.IsEnabled = true;
                                                             }
                                    );
                            }
                            else
                            {
                                String str = "保存数据失败！";
                                MessageBox.Show(str,
                                    () =>
                                        {
                                            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                                            // On failure the pager reloads fully so the grid shows
                                            // the stored values again, then focus returns to the
                                            // edited column and the form is re-enabled.
                                            Form.grid.Pager.Refresh(queryParams, () =>
                                                {
                                                    Form.grid.FocusedColumn = e.Column;//改变值之后光标不移动
                                                    Form.IsEnabled = true;
                                                }
                                            );
                                        }
                                        );
                            }
                        }); 
            }
        }
        internal void doImport(object sender, EventArgs e)
        {
            if (Limit.LIMIT_STOCKALERM_BATCHIMPORT)
            {
                //打开导入文件定义
                IHashObject arg = new HashObject();
                arg.Add(ConfigKeyData.UserID, UserInfo.UserID);
                // Sends the import template name and the current user ID to the import component.
                CarpaClient.ImportOCX.ImportUtils.SendConfigData("库存上下限批量导入模板.xml", CarpaClient.ImportOCX.ImportUtils.Add(arg));//导入部分
                //导入结束之后刷新界面数据
                Form.grid.Pager.Refresh();
            }

        }
        //按仓库设置库存上下限界面
        internal void doSetStock(object sender, EventArgs e)
        {
            // Warehouse setting uses two dialogs. The first collects the choices, and its SaveData
            // result becomes the whole PageParams of the second dialog, which carries out the
            // setting.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SotckAlarmSetByStockInputAction));
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
                                    {
                                        IHashObject q = action.Form.SaveData();//记录查询参数
                                        PageAction actionDeal = ObjectFactory.Create<PageAction>(typeof(StockAlarmSetByStockAction));
                                        actionDeal.PageParams = q;//把转换好的参数传给action，在子窗口读出来，用来做相应的处理
                                        actionDeal.ExecuteModal();
                                    };

        }
    }
}
