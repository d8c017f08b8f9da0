/*
 * Drives the stock-check summary report. It turns the profit and loss counts from stock-check
 * sheets into draft loss and overflow bills. doPdAll reads the grid's last query parameters and,
 * after the user confirms, calls one of two server methods: one for a plain warehouse check, one
 * for a serial-number check. Every reply is a list. Index 0 is a status code, index 1 holds the
 * new draft numbers, and index 2 is the number of drafts made. On success ResultOK shows those
 * numbers. doCloseForm then refreshes each open stock-check window and closes this one. Other
 * handlers filter the grid by product, open a store picker, and reload the grid with a different
 * zero-display choice.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using System.Collections.Generic;
using System.Collections;
using System;
using System.Windows.Controls;
using System.Windows.Browser;
using System.Windows;
using CarpaClient.Plug;
using Carpa.Net;
using CarpaClient.Other;
using Galbenia.Windows.Common;
using CarpaServer;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 盘点处理
    /// </summary>
    public class StockCheckHzAction : ReportBasePager<StockCheckHzForm, StockCheckHzServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOCKCHECK_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOCKCHECK_PRINT;
        }
        public void doFilter(object sender, EventArgs e)
        {
            // The grid is filtered on the "ptype" product column through the product filter that
            // does not use entry codes.
            new FilterTraveler("ptype").PtypeNoEntryCodeFilter(this.Form.grid);
        }
        public void doSelStock(object sender, EventArgs e)
        {
            #region 弹出选择门市对话框
            Galbenia.Windows.Controls.PageAction action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(StockTreeSingleAllAction), new object[0]);
            // The picker is told which page opened it ("durl") and is run as a popup. The empty
            // "stockcheckhint" is the value the store list uses to decide whether to hint that a
            // store has already been checked.
            action.PageParams["durl"] = "StockCheckHz.gaml";
            action.PageParams["popupflag"] = 1;
            action.PageParams["stockcheckhint"] = "";//传值给 门市列表，门市是否进行过盘点的与提示判断                  
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // SaveData on the picker form gives the chosen store's "typeid" and "ifwx" values,
                // which are copied into a new hash together with fixed blank search fields and
                // flag 1.
                IHashObject BNonSel = action.Form.SaveData();
                IHashObject info = new HashObject();
                info["typeid"] = BNonSel["typeid"];
                info["usercode"] = "";
                info["fullname"] = "";
                info["flag"] = 1;
                info["ifwx"] = BNonSel["ifwx"];
            };
            #endregion
        }
        /// <summary>
        /// 汇总
        /// </summary>
        public void doPdAll(object sender, EventArgs e)
        {
            IHashObject DRow = this.Form.grid.SelectedRowData;
            if (DRow == null)
                return;
            // Nothing reaches the server until the user accepts this prompt. The prompt warns
            // that, once processed, the warehouse's check sheets can no longer be changed.
            MessageBoxConfirm.ConfirmOk("1.【盘点处理】是根据本仓库所有盘点单的盈亏数量生成报损/报溢单草稿\n\n2.一旦处理后，本仓库所有的盘点单就不允许修改了,确定要盘点处理吗？",
                () =>
                {
                    // Cloning gives a copy of the filter used for the grid's last query. Its
                    // typeid, flag and ifwx values are the inputs to the server call.
                    IHashObject p = this.Form.grid.Pager.QueryParams.Clone(); //现获取上一次的过滤参数。
                    Service.ShowWaiting(this.Form, "请稍候...");
                    //单仓库盘点
                    if (p.GetValue<int>("ifserialcheck", 0) == 0)
                    {
                        // The date "2010-1-1" and the two empty strings are sent as fixed values;
                        // only the warehouse, flag and ifwx come from the query.
                        Service.StockCheckHzAutoCaoGao(p["typeid"].ToString(), "2010-1-1", "", "", p["flag"].ToString(), Convert.ToInt32(p["ifwx"]),
                        r =>
                        {
                            if (Convert.ToInt32(r[0]) == 0)
                            {
                                // A count of 0 in r[2] means every quantity was zero and no draft
                                // was made. The grid reloads after this message, and ResultOK then
                                // returns at once for the same reason.
                                if (Convert.ToInt32(r[2]) == 0)
                                {
                                    string message = "此次盘点汇总的商品盈亏数量都是0，无法生成报损、报溢单，请确认后重试！";
                                    Galbenia.Windows.Common.MessageBox.Show(message,
                                        () =>
                                        {
                                            this.Form.grid.Pager.Refresh();
                                        });
                                }
                                ResultOK(r);
                            }
                            else
                            {
                                // The codes and messages are matched by position in their two
                                // comma lists. For example, code -4 is third among the codes and
                                // pairs with the third message, "获取版本信息失败".
                                string dicdes = "-2,-3,-4,-5,-33";
                                string msgs = "获取单据编号失败,写入主索引表失败,获取版本信息失败,试用版已到期,录单日期小于本期开始日期";
                                new ShowAlertMessage(Convert.ToInt32(r[0]), dicdes, msgs).doShowMessage();
                            }
                        });
                    }
                    //串号盘点
                    else
                    {
                        // The serial path also sends the ifserialcheck value and the form's
                        // current data, which gives the server the serial-number details the plain
                        // path lacks.
                        Service.StockSerialCheckHzAutoCaoGao(p["typeid"].ToString(), "2010-1-1", "", "", p["flag"].ToString(), Convert.ToInt32(p["ifwx"]), p.GetValue<int>("ifserialcheck", 0), this.Form.SaveData(),
                        r =>
                        {
                            if (Convert.ToInt32(r[0]) == 0)
                            {
                                if (Convert.ToInt32(r[2]) == 0)
                                {
                                    string message = "此次盘点汇总的商品盈亏数量都是0，无法生成报损、报溢单，请确认后重试！";
                                    Galbenia.Windows.Common.MessageBox.Show(message,
                                        () =>
                                        {
                                            this.Form.grid.Pager.Refresh();
                                        });
                                }
                                ResultOK(r);
                            }
                            else
                            {
                                string dicdes = "-2,-3,-4,-5,-33";
                                string msgs = "获取单据编号失败,写入主索引表失败,获取版本信息失败,试用版已到期,录单日期小于本期开始日期";
                                new ShowAlertMessage(Convert.ToInt32(r[0]), dicdes, msgs).doShowMessage();
                            }
                        });
                    }

                });
        }
        private void ResultOK(IList r)
        {
            // A zero draft count is already reported by the caller, so no success message is shown
            // here.
            if (Convert.ToInt32(r[2]) == 0)
                return;
            Galbenia.Windows.Common.MessageBox.Show("盘点单汇总成功！生成下列编号的草稿：\n\n" + r[1],
                () =>
                {
                    // The current form is closed only after the user dismisses the success
                    // message, which lists the draft numbers from r[1].
                    doCloseForm();//执行完盘点汇总后关闭当前盘点单窗体
                });
        }
        /// <summary>
        /// 盘点汇总成功后，关闭当前盘点窗体
        /// </summary>
        public void doCloseForm()
        {
            //找到现在存在的盘点窗体
            foreach (Galbenia.Windows.Controls.Form OForm in PageManager.MDIForms)
            {
                // For each open MDI form whose action is a StockCheckAction, that list is
                // refreshed and this summary form is closed.
                if (OForm.Action is StockCheckAction)
                {
                    //刷新盘点窗体
                    ((StockCheckAction)OForm.Action).refreshList();
                    this.Form.Close();
                }
            }
        }
        /// <summary>
        /// 改变是否显示零
        /// </summary>
        public void doChangeShowZeroValue(object sender, EventArgs e)
        {
            // A new parameter set is built in place of a clone, so the query holds only the blank
            // search fields and the flag taken from the seltype selector.
            IHashObject p = new HashObject();
            p["usercode"] = "";
            p["fullname"] = "";
            p["flag"] = this.Form.seltype.Value.ToString();

            this.Form.grid.Pager.Refresh(p);
        }
        public StockCheckHzAction(StockCheckHzForm form)
            : base(form)
        {
        }
        public StockCheckHzAction()
        {
        }
        protected override StockCheckHzForm CreateForm()
        {
            return GamlReader.LoadForm<StockCheckHzForm>("Stock/StockCheckHz.gaml");
        }
    }
}
