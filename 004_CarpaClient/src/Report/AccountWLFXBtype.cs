/*
 * Builds a per-unit report grid of purchase, sales, payment, balance and limit totals, fetched
 * through AccountWLFXBtypeServiceProxy. InitPage adds a filter drop-down and a row of buttons, and
 * each button or drop-down opens its own dialog or filter. PageParams is the state they all share:
 * InitPageParam seeds range bounds and flags, and each handler edits PageParams and then calls
 * Grid.Pager.RefreshPage on the current page index, re-selecting the previous row in the callback.
 * Dialog-driven handlers wire the dialog's Ok event and then show the dialog modally. The qty and
 * qty2 columns display 1 as a check mark and 0 or empty as blank.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System.ComponentModel;
using CarpaClient.Report.ReportPage;
using InputMode = CarpaClientScheme.Input.InputMode;
using ListItem = Galbenia.Windows.Controls.ListItem;
namespace CarpaClient.Report
{
    public partial class AccountWLFXBtype : ReportPage<AccountWLFXBtypeServiceProxy>
    {
        #region 初始化窗体（Initialize、InitPage）

        /// <summary>
        /// 重写父类Initialize方法，配置网格Action等
        /// </summary>
        public override void Initialize()
        {
            // The base setup runs first, so the page-specific settings below are applied after
            // whatever the base class configures.
            base.Initialize();
            MainAction.isTree = false;
            // Seeding the defaults here means DoLimit can read the drecei, dpay and bzeroflag keys
            // even if no analysis dialog has been confirmed yet.
            InitPageParam();
            MainForm.Grid.ConfigID = 268;
        }

        /// <summary>
        /// Resets the limit-analysis keys and the lfilter flag to their defaults. Besides
        /// Initialize, DoConditionQuery calls it after copying the dialog result, so any range set
        /// earlier through DoLimit is discarded by a new condition query.
        /// </summary>
        void InitPageParam()
        {
            // Stored as strings because DoLimit reads them with GetValue<string> and passes them
            // on unchanged as minget/maxget and minpay/maxpay.
            PageParams["drecei1"] = "-999999999";
            PageParams["drecei2"] = "999999999";
            PageParams["dpay1"] = "-999999999";
            PageParams["dpay2"] = "999999999";
            // DoLimit later reads this key with GetValue<int> and compares it with 1, so the
            // stored string must parse as an integer.
            PageParams["bzeroflag"] = "0";
            //过滤变量
            PageParams["lfilter"] = 0;
        }

        /// <summary>
        /// 报表的限制操作
        /// </summary>
        /// <returns>限制ID</returns>
        public override int Limit()
        {
            // The result does not depend on any page state or row.
            int limitID = 0;
            limitID = 271;
            return limitID;
        }

        /// <summary>
        /// 列配置
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            Initialize();

            IList<Column> list = new List<Column>();

            // The unit column's id field btypeid is the key that DoModifyLimit, DoBtypeDetail and
            // DoReconciliation read from SelectedRowData.
            list.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8"));

            // Each field name here must match a key in the rows the service returns. The numeric
            // ones are also listed as filterable columns in DoFilterBut.
            list.Add(HHColumn.TotalColumn("进货应付合计", "buytotal"));
            list.Add(HHColumn.TotalColumn("进货运费", "jhyftotal"));
            list.Add(HHColumn.TotalColumn("销售运费", "xsyftotal"));

            list.Add(HHColumn.TotalColumn("付款金额", "paytotal"));
            list.Add(HHColumn.TotalColumn("销售应收合计", "sale"));
            list.Add(HHColumn.TotalColumn("销售代付运费", "dftotal"));
            list.Add(HHColumn.TotalColumn("回款金额", "total"));
            list.Add(HHColumn.TotalColumn("应收余额", "artotal"));
            list.Add(HHColumn.TotalColumn("应付余额", "aptotal"));

            // DoModifyLimit reads r_warnup and p_warnup from the selected row as decimals to
            // prefill the limit dialog.
            list.Add(HHColumn.TotalColumn("应收上限", "r_warnup"));
            list.Add(HHColumn.TotalColumn("应付上限", "p_warnup"));

            list.Add(HHColumn.TotalColumn("预收余额", "yartotal"));
            list.Add(HHColumn.TotalColumn("预付余额", "yaptotal"));

            // These two are text columns so that InitPage can cast them to TextColumn and attach
            // DoQty and DoQty2 to their GetDisplayText event.
            list.Add(HHColumn.TextColumn("应收越限", "qty"));
            list.Add(HHColumn.TextColumn("应付越限", "qty2"));

            return list;
        }

        #endregion

        #region 事件（DoFilter、DoConditionQuery、DoLimit等）

        /// <summary>
        /// 下拉框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoFilter(object sender, EventArgs e)
        {
            //记录原来的焦点位置
            int rowindex = MainForm.Grid.SelectedRowIndex;
            // The page index and row index are captured before the refresh so the user stays on
            // the same page with the same row selected.
            int index = MainForm.Grid.Pager.PageIndex;
            // The drop-down's SelectedIndex is sent, not the item's Value. This works because
            // InitPage adds the items in order with Values 0 to 4 matching their positions.
            PageParams["filter"] = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            // The callback restores the saved row selection and gives keyboard focus back to the
            // filter drop-down.
            MainForm.Grid.Pager.RefreshPage(PageParams, index, delegate
            {
               CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                MainForm.FindControl<DropDownEdit>("Filter").Focus();
            });
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // The condition dialog asks for a unit and shows unit and period labels;
            // NotConfigRetrun is passed through as the data mode.
            InputBasePageAction action = new InputBasePageAction();
            InputMode inputmode = new InputMode();
            inputmode.DataMode = InputDataMode.NotConfigRetrun;
            inputmode.Units.Add(InputUnit.Btype);
            inputmode.Lable.Add(InputUnit.Btype);
            inputmode.Lable.Add(InputUnit.Period);
            action.PageParams["mode"] = inputmode;

            // All work happens in the Ok handler, so cancelling the dialog leaves PageParams and
            // the grid untouched.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject result = action.result;
                InitPageParam();
                result.CopyTo(PageParams);
                // Clears the column-filter keys, the same cname, cvalue and isnumber names the
                // column list in DoFilterBut uses, so a filter from the filter box does not carry
                // into the new query.
                PageParams["cname"] = "";
                PageParams["cvalue"] = "";
                PageParams["isnumber"] = "0";
                PageParams["values"] = "";
                PageParams["minvalue"] = "";
                PageParams["maxvalue"] = "";
                // Because this runs after result.CopyTo, the six default keys end up at their
                // defaults even if the dialog result contained keys with the same names.
                InitPageParam();
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int index = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, index, delegate//设置后直接加载数据
                {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
                // The header labels are refreshed from the same dialog result that was copied into
                // PageParams.
                MainAction.UpdateLable(action.result);
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 限额分析按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoLimit(object sender, EventArgs e)
        {
            // Without a valid grid row according to CheckGridRow, no dialog is opened.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 2))
            {
                return;
            }
            // A separate hash is built so the analysis dialog sees its own key names. For example,
            // drecei1 "-999999999" becomes minget "-999999999".
            IHashObject pageParams = new HashObject();
            pageParams["minget"] = PageParams.GetValue<string>("drecei1");
            pageParams["maxget"] = PageParams.GetValue<string>("drecei2");
            pageParams["minpay"] = PageParams.GetValue<string>("dpay1");
            pageParams["maxpay"] = PageParams.GetValue<string>("dpay2");
            pageParams["choosetype"] = PageParams.GetValue<string>("bzeroflag");
            TfrmrUnitAnalyQuAction action = new TfrmrUnitAnalyQuAction(); ;
            action.PageParams = pageParams;
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;
            // The Ok handler maps the dialog's saved values back onto the page keys in the reverse
            // direction, so only confirmed edits change PageParams.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();
                PageParams["drecei1"] = data.GetValue<string>("minget");
                PageParams["drecei2"] = data.GetValue<string>("maxget");
                PageParams["dpay1"] = data.GetValue<string>("minpay");
                PageParams["dpay2"] = data.GetValue<string>("maxpay");
                PageParams["bzeroflag"] = data.GetValue<string>("choosetype");
                // With choosetype "1", the drop-down is forced back to its first item "全部显示" and
                // filter is set to 0 before the refresh. Any other value leaves the drop-down
                // filter as it was.
                if (PageParams.GetValue<int>("bzeroflag") == 1)
                {
                    MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;
                    PageParams["filter"] = 0;
                }
                // Set on every confirmed analysis. It returns to 0 only when InitPageParam runs
                // again.
                PageParams["lfilter"] = 1;//过滤
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, delegate
                {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 修改限额按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoModifyLimit(object sender, EventArgs e)
        {
            // The rest of the handler needs a selected row, because it reads btypeid and both
            // limits from SelectedRowData.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
            IHashObject data = MainForm.Grid.SelectedRowData;
            IHashObject pageParams = new HashObject();
            string btypeID = data.GetValue<string>("btypeid");
            pageParams["btypeid"] = btypeID;//单位ID
            // The dialog shows the unit's full name from the base-info cache, prefixed with "单位：".
            pageParams["btypename"] = "单位：" + AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeID, "bfullname"); ;//单位名称
            // The current limits are formatted with FormatTotal before going to the dialog as
            // maxget and maxpay.
            pageParams["maxget"] = FormatData.FormatTotal(data.GetValue<decimal>("r_warnup"));
            pageParams["maxpay"] = FormatData.FormatTotal(data.GetValue<decimal>("p_warnup"));

            TLimitSetUpFrmAction action = new TLimitSetUpFrmAction();
            action.PageParams = pageParams;
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject result = action.Form.SaveData();
                // A missing allset counts as 0. In that case only the selected unit is updated
                // through UnitAnalyBtype, with rwarnup, pwarnup and typeid. Otherwise
                // UnitAllAnalyBtype receives the whole PageParams plus the dialog result.
                if (result.GetValue<int>("allset", 0) == 0)
                {
                    IHashObject pageParams1 = new HashObject();
                    pageParams1["rwarnup"] = result.GetValue<decimal>("maxget");
                    pageParams1["pwarnup"] = result.GetValue<decimal>("maxpay");
                    pageParams1["typeid"] = data.GetValue<string>("btypeid");
                    Service.UnitAnalyBtype(pageParams1, result1 =>
                    {
                        // A service result of -101 is treated as failure and reported with this
                        // message. The grid refresh follows in the same callback.
                        UIUtils.CheckError(result1 == -101, "修改应付款上限出错，请重试！");
                        MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, delegate
                        {
                            CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                        });
                    });
                }
                else
                {
                    Service.UnitAllAnalyBtype(PageParams, result, result2 =>
                    {
                        // Here the grid is refreshed only when the result is not -101; a -101
                        // result goes to the error report instead.
                        if (result2 != -101)
                            MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, delegate
                            {
                                CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                            });
                        else
                            UIUtils.CheckError(result2 == -101, "修改应付款上限出错，请重试！");
                    });
                }
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 明细账本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBtypeDetail(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            IHashObject data = MainForm.Grid.SelectedRowData;
            // After the row check comes a View permission check for limit ID 314. Either failing
            // ends the handler without opening a dialog.
            if (!LimitUtils.Limit(314, OperatorLimit.View, 1))
            {
                return;
            }

            // The period dialog only shows the period label, and type 2 is passed along with it.
            InputSpecialPageAction action = new InputSpecialPageAction();
            InputMode inputmode = new InputMode();
            inputmode.DataMode = InputDataMode.NotConfigRetrun;
            inputmode.Lable.Add(InputUnit.Period);
            action.PageParams["mode"] = inputmode;
            action.PageParams["type"] = 2;//单位账本
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject result = action.result;
                // The dialog result is merged first, so the fixed keys below overwrite any
                // same-named values from it. For example, "mode" is replaced with the string "B".
                result.CopyTo(action.PageParams);
                action.PageParams["mode"] = "B";
                action.PageParams["typeMode"] = TypeMode.Normal;
                action.PageParams["vchtype"] = 0;
                action.PageParams["ptypeid"] = "";
                // These ids are sent as fixed values, "00000" or empty, instead of coming from the
                // row or the dialog.
                action.PageParams["etypeid"] = "00000";
                action.PageParams["ktypeid"] = "00000";
                action.PageParams["sltypeid"] = "";
                action.PageParams["dtypeid"] = "00000";
                action.PageParams["ztypeid"] = "00000";
                action.PageParams["ktypeid2"] = "00000";
                // The period and operator come from global session data, not from the dialog.
                action.PageParams["period"] = SysData.Period;
                action.PageParams["operator"] = UserInfo.UserID;//操作员

                // The unit id comes from the row captured before the dialog opened.
                action.PageParams["btypeid"] = data.GetValue<string>("btypeid");//单位ID
                
                TfrmBookBasedetail detail = new TfrmBookBasedetail();
                // All collected parameters are copied into the ledger page's own PageParams before
                // it opens as an MDI child.
                action.PageParams.CopyTo(detail.PageParams);
                detail.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 往来对账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoReconciliation(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            // The View permission for limit ID 272 is checked after a row is confirmed selected.
            if (!LimitUtils.Limit(272, OperatorLimit.View, 1))
            {
                return;
            }
            IHashObject data = MainForm.Grid.SelectedRowData;
            InputMode inputMode = new InputMode();
            inputMode.DataMode = InputDataMode.NotConfigRetrun;
            // The reconciliation dialog asks for unit, ktype and a period range; automatic labels
            // are turned off.
            inputMode.Units.Add(InputUnit.Btype);
            inputMode.Units.Add(InputUnit.Ktype);
            inputMode.Units.Add(InputUnit.PeriodDays);
            inputMode.ModeName["Etype"] = "etypenoclass";
            inputMode.AutoLable = false;
            InputBasePageAction action = new InputBasePageAction();
            // The unit field is prefilled with the row's id and its cached full name, both on the
            // control and in its form's DataController.
            action.Form.Btype.Value = data.GetValue<string>("btypeid");
            action.Form.Btype.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", (data.GetValue<string>("btypeid")), "bfullname").ToString();
            action.Form.Btype.Form.DataController.SetValue(action.Form.Btype.DisplayField, AppUtilsClient.GetBaseInfoCacheKeyValue("btype", (data.GetValue<string>("btypeid")), "bfullname").ToString());
            action.Form.Btype.Form.DataController.SetValue(action.Form.Btype.DataField, data.GetValue<string>("btypeid"));
            action.PageParams["mode"] = inputMode;
            // The Vtype list is restricted with ListType "FB".
            action.Form.Vtype.ListType = "FB";
            action.ExecuteModal();

            action.Form.Ok += (sender1, e1) =>
            {
                // The reconciliation report starts with cmode "S" and firstopen 1. The dialog
                // result is copied afterwards, so same-named result keys take precedence.
                ContactAccountReport detail = new ContactAccountReport();
                detail.PageParams["cmode"] = "S";
                detail.PageParams["firstopen"] = 1;
                action.result.CopyTo(detail.PageParams);
                detail.ExecuteMDI();
            };
        }
        
        #endregion

        #region 网格事件（DoBeforeBind、DoLoaded等）

        /// <summary>
        /// 绑定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 是否显示表格过滤器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoLoaded(object sender, EventArgs e)
        {
            // The grid's built-in distributing, column filter and base-info filter are switched
            // off; the page filters through its own drop-down and filter box instead.
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowFilter = false;
            MainForm.Grid.AllowBaseInfoFilter = false;
        }

        /// <summary>
        /// 设置列是否显示  0未超 1越上限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoQty(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // Maps the raw qty text for display: "" and "0" become blank, and "1" becomes "√". Any
            // other text, for example "2", is shown unchanged.
            if (e.Text == "" || e.Text == "0")
            {
                e.Text = "";
            }
            else if (e.Text == "1")
            {
                e.Text = "√";
            }
        }

        /// <summary>
        /// 设置列是否显示  0未超 1越上限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoQty2(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // Applies the same mapping as DoQty to the qty2 column.
            if (e.Text == "" || e.Text == "0")
            {
                e.Text = "";
            }
            else if (e.Text == "1")
            {
                e.Text = "√";
            }
        }

        /// <summary>
        /// Builds the list of columns the filter box can filter on. Each entry holds a caption
        /// (cname), a field name (cvalue) and isnumber, which is 0 for the three text fields and 1
        /// for the thirteen numeric totals.
        /// </summary>
        internal void DoFilterBut(object sender, EventArgs e)
        {
            FilterBoxAction action = new FilterBoxAction();
            IList list = new System.Collections.ArrayList();
            IHashObject parms = new HashObject();
            parms["cname"] = "单位编号";
            parms["cvalue"] = "busercode";
            parms["isnumber"] = 0;
            list.Add(parms);

            IHashObject parms1 = new HashObject();
            parms1["cname"] = "单位全名";
            parms1["cvalue"] = "bfullname";
            parms1["isnumber"] = 0;
            list.Add(parms1);

            IHashObject parms2 = new HashObject();
            parms2["cname"] = "默认经手人";
            // definputname is offered as a filter field even though AppendGridColumns defines no
            // column for it.
            parms2["cvalue"] = "definputname";
            parms2["isnumber"] = 0;
            list.Add(parms2);

            IHashObject parms3 = new HashObject();
            parms3["cname"] = "进货应付合计";
            parms3["cvalue"] = "buytotal";
            parms3["isnumber"] = 1;
            list.Add(parms3);

            IHashObject parms4 = new HashObject();
            parms4["cname"] = "进货运费";
            parms4["cvalue"] = "jhyftotal";
            parms4["isnumber"] = 1;
            list.Add(parms4);

            IHashObject parms5 = new HashObject();
            parms5["cname"] = "销售运费";
            parms5["cvalue"] = "xsyftotal";
            parms5["isnumber"] = 1;
            list.Add(parms5);

            IHashObject parms6 = new HashObject();
            parms6["cname"] = "付款金额";
            parms6["cvalue"] = "paytotal";
            parms6["isnumber"] = 1;
            list.Add(parms6);

            IHashObject parms7 = new HashObject();
            parms7["cname"] = "销售应收合计";
            parms7["cvalue"] = "sale";
            parms7["isnumber"] = 1;
            list.Add(parms7);

            IHashObject parms8 = new HashObject();
            parms8["cname"] = "销售代付运费";
            parms8["cvalue"] = "dftotal";
            parms8["isnumber"] = 1;
            list.Add(parms8);

            IHashObject parms9 = new HashObject();
            parms9["cname"] = "回款金额";
            parms9["cvalue"] = "total";
            parms9["isnumber"] = 1;
            list.Add(parms9);

            IHashObject parms10 = new HashObject();
            parms10["cname"] = "应收余额";
            parms10["cvalue"] = "artotal";
            parms10["isnumber"] = 1;
            list.Add(parms10);

            IHashObject parms11 = new HashObject();
            parms11["cname"] = "应付余额";
            parms11["cvalue"] = "aptotal";
            parms11["isnumber"] = 1;
            list.Add(parms11);

            IHashObject parms12 = new HashObject();
            parms12["cname"] = "应收上限";
            parms12["cvalue"] = "r_warnup";
            parms12["isnumber"] = 1;
            list.Add(parms12);

            IHashObject parms13 = new HashObject();
            parms13["cname"] = "应付上限";
            parms13["cvalue"] = "p_warnup";
            parms13["isnumber"] = 1;
            list.Add(parms13);

            IHashObject parms14 = new HashObject();
            parms14["cname"] = "预收余额";
            parms14["cvalue"] = "yartotal";
            parms14["isnumber"] = 1;
            list.Add(parms14);

            IHashObject parms15 = new HashObject();
            parms15["cname"] = "预付余额";
            parms15["cvalue"] = "yaptotal";
            parms15["isnumber"] = 1;
            list.Add(parms15);

            action.Form.ColumnName.DataSource = list;
            // The filter box binds to the page's PageParams so it starts from the current values.
            // On Ok, the action's own PageParams are copied back before the refresh.
            action.Form.DataSource = PageParams;

            action.Form.Ok += (sender1, e1) =>
            {
                action.PageParams.CopyTo(PageParams);
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int index = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, index, delegate
                {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Sets the page title, hides the Screening area, and builds the filter drop-down and the
        /// six bottom buttons with their handlers, then hooks the grid events.
        /// </summary>
        protected override void InitPage()
        {
            MainForm.Screening.IsVisible = false;
            Form.Title = "往来分析";
            MainForm.PageTitle.Text = Form.Title;

            // The Name "Filter" is the key DoFilter and DoLimit use with FindControl, so renaming
            // it here would break those lookups.
            DropDownEdit drop = new DropDownEdit();
            drop.Width = 200;
            drop.Label = "过滤";
            drop.Name = "Filter";
            drop.SelectedIndex = 0;
            drop.DropDownStyle = DropDownStyle.DropDownList;
            drop.Change += DoFilter;
            ListItem srcitem = new ListItem();
            srcitem.Text = "全部显示";
            // Items must stay in this order, because DoFilter sends the selected position and each
            // Value equals its position.
            srcitem.Value = 0;
            drop.Items.Add(srcitem);
            ListItem item = new ListItem();
            item.Text = "显示发生了进货或销售业务的单位";
            item.Value = 1;
            drop.Items.Add(item);
            ListItem item1 = new ListItem();
            item1.Text = "只显示有进货业务的单位";
            item1.Value = 2;
            drop.Items.Add(item1);
            ListItem item2 = new ListItem();
            item2.Text = "只显示有销售业务的单位";
            item2.Value = 3;
            drop.Items.Add(item2);
            ListItem item3 = new ListItem();
            item3.Text = "只显示没有发生业务单位";
            item3.Value = 4;
            drop.Items.Add(item3);
            // Each control is both added to MainForm.Controls and placed in a layout area, here
            // SecongRight.
            MainForm.Controls.Add(drop);

            MainForm.SecongRight.Items.Add(drop);
            // Each button's Name is set and its Click is wired to one handler. The order of the
            // BottomLeft adds sets the order in which the buttons appear.
            GraspControls.GraspButton conditionQuery = new GraspControls.GraspButton();//添加查询按钮
            conditionQuery.Text = "查询条件";
            conditionQuery.Name = "ConditionQuery";
            conditionQuery.Click += DoConditionQuery;
            MainForm.Controls.Add(conditionQuery);

            MainForm.BottomLeft.Items.Add(conditionQuery);

            GraspControls.GraspButton limit = new GraspControls.GraspButton();
            limit.Text = "限额分析";
            limit.Name = "Limit";
            limit.Click += DoLimit;
            MainForm.Controls.Add(limit);

            MainForm.BottomLeft.Items.Add(limit);

            GraspControls.GraspButton modifyLimit = new GraspControls.GraspButton();
            modifyLimit.Text = "修改限额";
            modifyLimit.Name = "ModifyLimit";
            modifyLimit.Click += DoModifyLimit;
            MainForm.Controls.Add(modifyLimit);

            MainForm.BottomLeft.Items.Add(modifyLimit);

            GraspControls.GraspButton btypeDetail = new GraspControls.GraspButton();
            btypeDetail.Text = "明细账本";
            btypeDetail.Name = "BtypeDetail";
            btypeDetail.Click += DoBtypeDetail;
            MainForm.Controls.Add(btypeDetail);

            MainForm.BottomLeft.Items.Add(btypeDetail);

            GraspControls.GraspButton reconciliation = new GraspControls.GraspButton();
            reconciliation.Text = "往来对账";
            reconciliation.Name = "Reconciliation";
            reconciliation.Click += DoReconciliation;
            MainForm.Controls.Add(reconciliation);

            MainForm.BottomLeft.Items.Add(reconciliation);

            GraspControls.GraspButton filter = new GraspControls.GraspButton();
            filter.Text = "过滤";
            filter.Name = "FilterBut";
            filter.Click += DoFilterBut;
            MainForm.Controls.Add(filter);

            MainForm.BottomLeft.Items.Add(filter);

            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            // The two hooks that follow cast FindColumn results to TextColumn; this relies on qty
            // and qty2 being created as text columns in AppendGridColumns.
            MainForm.Grid.Loaded += DoLoaded;

            (MainForm.Grid.FindColumn("qty") as TextColumn).GetDisplayText += DoQty;
            (MainForm.Grid.FindColumn("qty2") as TextColumn).GetDisplayText += DoQty2;
        }

        #endregion
    }
}
