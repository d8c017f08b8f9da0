/*
 * Drives a report page that lists invoices or invoice progress in one of four modes chosen by the
 * "cmode" page parameter: JH and XS list invoices, while DK and SK list bills or goods with their
 * invoiced and not-yet-invoiced amounts. InitPage builds the title, labels, filter drop-down and
 * buttons for the mode and hooks the grid events. The column set and grid config come from
 * AppendGridColumns, and DoBeforeBind fills the header labels before each bind. The handlers read
 * the selected grid row and either open a bill editor or viewer, open the detail page
 * frmSelectBill_list, delete an invoice, or refresh the grid. Every refresh keeps the current page
 * and reselects the previous row index.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.BillRunner;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;

namespace CarpaClient.Other
{
       public class frmSelectBill : ReportPage<frmSelectBillServiceProxy>
    {
          /// <summary>
          /// Returns the permission id that guards this page for the current mode, or 0 when
          /// "cmode" is missing or not one of the four known values. The JH and XS ids are the same
          /// ones DoNewButton and DodelButton check for Add and Del.
          /// </summary>
          public override int Limit()
          {
              switch (PageParams.GetValue<string>("cmode"))
              {
                  case "JH":
                      return 451;
                  case "XS":
                      return 452;
                  case "DK":
                      return 482;
                  case "SK":
                      return 483;
                  default:
                      return 0;
              }
          }

          /// <summary>
          /// Tells the base page that the permission from Limit applies to grid-style access.
          /// </summary>
          public override OperatorLimit LimitType()
          {
              return OperatorLimit.Grid;
          }

          /// <summary>
          /// Builds the grid columns for the mode and points the grid at a per-mode saved layout.
          /// Columns with visible set to false, such as invoicecode, vchcode and dlyorder, still
          /// carry the keys the handlers later read from the selected row.
          /// </summary>
          protected override IList<Column> AppendGridColumns()
        {
            // Forces a flat list, because every mode shows plain rows rather than a hierarchy.
            MainAction.isTree = false;
            // With an unknown mode no case matches, so ConfigID keeps whatever value it already
            // had.
            switch (PageParams.GetValue<string>("cmode"))
            {
                case "JH":
                    MainForm.Grid.ConfigID = 703;
                    break;
                case "XS":
                    MainForm.Grid.ConfigID = 710;
                    break;
                case "DK":
                    MainForm.Grid.ConfigID = 704;
                    break;
                case "SK":
                    MainForm.Grid.ConfigID = 711;
                    break;
            }

            List<Column> appender = new List<Column>();

            // Invoice modes get invoice-header columns. Any other mode, including an unknown one,
            // falls to the else branch and gets bill columns.
            if (PageParams.GetValue<string>("cmode") == "JH" || PageParams.GetValue<string>("cmode") == "XS")
            {
                appender.Add(HHColumn.TextColumn("发票内部号", "invoicecode", false, true, HorizontalAlignment.Left));
                appender.Add(HHColumn.DateColumn("开票日期", "vchdate", true, true));
                appender.Add(HHColumn.TextColumn("发票号", "invoiceno", true, true, HorizontalAlignment.Left));
                appender.Add(HHColumn.BtypeColumn("busercode,bfullname", "开票单位编号,开票单位全名", "btypeid", true, true, "*@#$%8"));
                appender.Add(HHColumn.EtypeColumn("eusercode,efullname", "开票人编号,开票人全名", "etypeid", true, true, "*@#$%8"));
                appender.Add(HHColumn.TextColumn("开票编号", "innumber", true, true, HorizontalAlignment.Left));

                // Both modes bind the same "paydate" field, and only the caption differs between
                // them.
                if (PageParams.GetValue<string>("cmode") == "JH")
                {
                    appender.Add(HHColumn.DateColumn("付款日期", "paydate", true, true));
                }
                else if (PageParams.GetValue<string>("cmode") == "XS")
                {
                    appender.Add(HHColumn.DateColumn("收款日期", "paydate", true, true));
                }

                appender.Add(HHColumn.TextColumn("发票类型", "invoicetype", true, true, HorizontalAlignment.Left));
                appender.Add(HHColumn.TextColumn("开票方式", "invoicemode", true, true, HorizontalAlignment.Left));
                appender.Add(HHColumn.TotalColumn("开票金额", "total", true, true));
                appender.Add(HHColumn.TextColumn("摘要", "Summary", true, true, HorizontalAlignment.Left));
            }
            else
            {
                // Bill-status columns: DK shows one row per bill with amounts, and the remaining
                // modes (normally SK) show goods rows with quantities as well.
                appender.Add(HHColumn.TextColumn("单据内部号", "vchcode", false, true, HorizontalAlignment.Left));
                appender.Add(HHColumn.DateColumn("单据日期", "billdate", true, true));
                appender.Add(HHColumn.TextColumn("单据编号", "binumber", true, true, HorizontalAlignment.Left));
                appender.Add(HHColumn.TextColumn("单据类型", "vchname", true, true, HorizontalAlignment.Left));
                appender.Add(HHColumn.BtypeColumn("busercode,bfullname", "开票单位编号,开票单位全名", "btypeid", true, true, "*@#$%8"));
                appender.Add(HHColumn.TextColumn("开票方式", "invoicemode", false, true, HorizontalAlignment.Left));
                // Only DK skips the goods columns. Any non-DK mode reaching this branch gets the
                // product, quantity and dlyorder columns that DoNewButton reads.
                if (PageParams.GetValue<string>("cmode") == "DK")
                {
                    appender.Add(HHColumn.TotalColumn("价税合计", "tax_total", true, true));
                    appender.Add(HHColumn.TotalColumn("已开票金额", "findtotal", true, true));
                    appender.Add(HHColumn.TotalColumn("未开票金额", "findnototal", true, true));
                    appender.Add(HHColumn.TextColumn("摘要", "summary", true, true, HorizontalAlignment.Left));
                    appender.Add(HHColumn.TextColumn("附加说明", "comment", true, true, HorizontalAlignment.Left));
                }
                else
                {
                    appender.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8"));
                    appender.Add(HHColumn.TextColumn("计量单位", "unitrate", true, true, HorizontalAlignment.Left));
                    appender.Add(HHColumn.QtyColumn("数量", "assqty", true, true));
                    appender.Add(HHColumn.QtyColumn("已开票数量", "findqty", true, true));
                    appender.Add(HHColumn.QtyColumn("未开票数量", "findnoqty", true, true));
                    appender.Add(HHColumn.TotalColumn("价税合计", "tax_total", true, true));
                    appender.Add(HHColumn.TotalColumn("已开票金额", "findtotal", true, true));
                    appender.Add(HHColumn.TotalColumn("未开票金额", "findnototal", true, true));
                    // Hidden key that DoNewButton passes to the service check and the detail page
                    // for non-DK rows.
                    appender.Add(HHColumn.TextColumn("DlyOrder", "dlyorder", false, true, HorizontalAlignment.Left));
                }
            }

            return appender;
        }

          /// <summary>
          /// Runs before each data bind, so the header shows the query range as "begindate 至
          /// enddate" using whatever strings PageParams holds at that moment, after a condition
          /// query has updated them.
          /// </summary>
          internal void DoBeforeBind(object sender, EventArgs e)
          {
              MainForm.FindControl<TextLabel>("DataLable").Text = PageParams.GetValue<string>("begindate") + " 至 " + PageParams.GetValue<string>("enddate");
              // Only the bill-status modes have a BtypeLable, because InitPage creates it only for
              // DK and SK. Looking it up in the other modes would find nothing.
              if (PageParams.GetValue<string>("cmode") == "DK" || PageParams.GetValue<string>("cmode") == "SK")
              {
                  // The cache lookup uses "00000" as the btypeid when none was supplied. The
                  // result is turned into text with ToString, so the lookup must return a non-null
                  // value.
                  MainForm.FindControl<TextLabel>("BtypeLable").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", PageParams.GetValue<string>("btypeid", "00000"), "bfullname").ToString();
              }
              CheckLimit();
          }

          /// <summary>
          /// Opens a modal condition dialog suited to the mode. On OK it merges the chosen
          /// conditions into PageParams and reloads the current page.
          /// </summary>
          internal void DoConditionQuery(object sender, EventArgs e)
          {
              if (PageParams.GetValue<string>("cmode") == "JH" || PageParams.GetValue<string>("cmode") == "XS")
              {
                  frmGoods_Bill_condAction action = new frmGoods_Bill_condAction();
                  InputMode mode = new InputMode();
                  action.PageParams["mode"] = mode;
                  action.PageParams["cmode"] = PageParams.GetValue<string>("cmode");
                  // The handler runs only when the dialog is confirmed, so cancelling leaves
                  // PageParams and the grid unchanged.
                  action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                  {
                      IHashObject o = action.result;
                      // CopyTo writes the dialog values into PageParams, so they take part in the
                      // next query together with any keys PageParams already held.
                      o.CopyTo(PageParams);
                      // The invoice type chosen in the dialog becomes the grid filter. "-1" is the
                      // same value InitPage gives the "all" item, so a missing type means no type
                      // filter.
                      PageParams["filter"] = o.GetValue<string>("invoicetype", "-1");
                      // The row index and page are captured before the refresh so the callback can
                      // reselect the same position once the new data arrives.
                      int oldIndex = MainForm.Grid.SelectedRowIndex, oldPage = MainForm.Grid.Pager.PageIndex;
                      // Keeps the drop-down in step with the filter that was just applied.
                      MainForm.FindControl<DropDownEdit>("Filter").Value = o.GetValue<string>("invoicetype", "-1");
                      MainForm.Grid.Pager.RefreshPage(PageParams, oldPage, () => CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, oldIndex));
                  };
                  action.ExecuteModal();
              }
              else
              {
                  // Bill-status modes use a different condition dialog. The filter drop-down value
                  // is left as it was.
                  frmGoods_BillAction action = new frmGoods_BillAction();
                  InputMode mode = new InputMode();
                  action.PageParams["mode"] = mode;
                  action.PageParams["cmode"] = PageParams.GetValue<string>("cmode");

                  action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                  {
                      IHashObject o = action.result;
                      o.CopyTo(PageParams);

                      int oldIndex = MainForm.Grid.SelectedRowIndex, oldPage = MainForm.Grid.Pager.PageIndex;
                      MainForm.Grid.Pager.RefreshPage(PageParams, oldPage, () => CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, oldIndex));
                  };
                  action.ExecuteModal();
              }
          }

          /// <summary>
          /// The button text set in InitPage selects the branch: "开票明细" opens the invoicing detail
          /// for the selected bill-status row, and any other text opens a new invoice bill.
          /// </summary>
          internal void DoNewButton(object sender, EventArgs e)
          {
              if (MainForm.FindControl<GraspButton>("newButton").Text == "开票明细")
              {
                  //加载新的页面
                  if (!AppUtilsClient.CheckGridRow((XWGrid)MainForm.Grid, -1)) return;

                  IHashObject obj = MainForm.FindControl<XWGrid>("Grid").SelectedRowData;
                  IHashObject pagepa = new HashObject();
                  string vchcode = obj.GetValue<string>("vchcode");
                  // The detail page receives the row's not-yet-invoiced amount as "taxtotal" and
                  // its full tax total as "ndx_tax_total". For example, a row with tax_total 1000
                  // and findnototal 300 passes 300 and 1000.
                  pagepa["taxtotal"] = obj.GetValue<decimal>("findnototal");
                  pagepa["ptypeid"] = obj.GetValue<string>("ptypeid");
                  pagepa["billno"] = obj.GetValue<string>("binumber");
                  pagepa["typesort"] = PageParams.GetValue<string>("cmode");
                  pagepa["ndx_tax_total"] = obj.GetValue<decimal>("tax_total");
                  pagepa["operator"] = UserInfo.UserID;
                  if (PageParams.GetValue<string>("cmode") == "DK")
                  {
                      // The negated service result is passed to CheckError, so the message is tied
                      // to the server reporting that no detail can be built for this bill.
                      UIUtils.CheckError(!Service.IsCreatFpDetailDK(vchcode), "该单据还没开票或是发票已被删除或是原单据已被删除，无法生成明细账本！");
                      // DK rows carry no dlyorder or product, so the bill's vchcode stands in as
                      // dlyorder and ptypeid is replaced with the fixed "00000".
                      pagepa["dlyorder"] = obj.GetValue<string>("vchcode");
                      pagepa["ptypeid"] = "00000";
                  }
                  else
                  {
                      // Goods rows are identified by the bill code plus the hidden dlyorder, and
                      // both go to the server check.
                      string exp = obj.GetValue<string>("dlyorder");
                      UIUtils.CheckError(!Service.IsCreatFpDetailSK(vchcode, exp), "该单据还没开票或是发票已被删除或是原单据已被删除，无法生成明细账本！");
                      // Quantities follow the same pattern as amounts: the outstanding quantity as
                      // "qty" and the full quantity as "ndx_qty".
                      pagepa["qty"] = obj.GetValue<decimal>("findnoqty");
                      pagepa["dlyorder"] = obj.GetValue<string>("dlyorder");
                      pagepa["ndx_qty"] = obj.GetValue<decimal>("assqty");
                      pagepa["ptypeid"] = obj.GetValue<string>("ptypeid");

                  }
                  // The detail page gets only the fresh pagepa object, not this page's PageParams.
                  frmSelectBill_list page = new frmSelectBill_list()
                  {
                      PageParams = pagepa
                  };
                  page.ExecuteMDI();
              }
              else
              {
                  // The log entry is written before the permission check, so it is recorded even
                  // when the user lacks Add rights.
                  BusinessComm.WriteLog(Form.Title, "新增", "", 0);
                  // SelectedRowData can be null when nothing is selected. The row is copied only
                  // when present, so a new bill can be started from an empty grid.
                  IHashObject pagepa = MainForm.FindControl<XWGrid>("Grid").SelectedRowData;

                  IHashObject pagereqest=new HashObject();
                  if (pagepa != null)
                  {
                      pagepa.CopyTo(pagereqest);
                  }
                  // 996 is used for JH and 997 for every other mode. In practice only JH and XS
                  // reach this branch, because only they get the "新增" text.
                  pagereqest["vchtype"] = PageParams.GetValue<string>("cmode") == "JH" ? 996 : 997;

                  if (PageParams.GetValue<string>("cmode") == "JH")
                  {
                      // Add rights are checked against the same id Limit returns for the mode.
                      // Without them the bill window does not open.
                      if (!LimitUtils.Limit(451, OperatorLimit.Add, 1)) return;
                      ShowBillHelper.ShowBill(pagereqest, BillOpenState.New, MainAction);
                      
                  }
                  else if (PageParams.GetValue<string>("cmode") == "XS")
                  {
                      if (!LimitUtils.Limit(452, OperatorLimit.Add, 1)) return;
                      ShowBillHelper.ShowBill(pagereqest, BillOpenState.New, MainAction);

                  }
              }
          }

          /// <summary>
          /// Deletes the selected invoice after a permission check and a confirmation, then reloads
          /// the current page.
          /// </summary>
          internal void DodelButton(object sender, EventArgs e)
          {
              // The row check comes first, so the confirmation box never appears without a
              // selection.
              if (!AppUtilsClient.CheckGridRow((XWGrid)MainForm.Grid, -1)) return;
              // 加权限
              if (PageParams.GetValue<string>("cmode") == "JH")
              {
                  // CheckError receives the negated permission result. Modes other than JH and XS
                  // have no check here, but their delete button is hidden by InitPage.
                  UIUtils.CheckError(
                      !LimitUtils.Limit(451, OperatorLimit.Del, 1));
              }
              else if (PageParams.GetValue<string>("cmode") == "XS")
              {
                  UIUtils.CheckError(
                      !LimitUtils.Limit(452, OperatorLimit.Del, 1));
              }
              // Everything after this point runs in the confirmation callback, and only when the
              // user answers OK.
              GraspMessageBox.Confirm("数据删除后不能恢复，请确认删除？", delegate(bool onOK)
              {
                  if (!onOK) return;
                  // 取内部发票号传给方法，调用删除方法

                  IHashObject obj = MainForm.FindControl<XWGrid>("Grid").SelectedRowData;
                  string fpnbh = obj.GetValue<string>("invoicecode");
                  // An empty invoicecode becomes 0. A null value also gives 0, because
                  // Convert.ToInt32 returns 0 for a null string, and a non-numeric value makes
                  // Convert.ToInt32 throw a FormatException.
                  int vchcode = fpnbh != string.Empty ? Convert.ToInt32(fpnbh) : 0;
                  // The log entry and refresh run in the completion callback, after the server
                  // call returns.
                  Service.DelFpInfo(vchcode, delegate
                  {
                      BusinessComm.WriteLog(Form.Title, "删除", "", 0);
                      int oldIndex = MainForm.Grid.SelectedRowIndex, oldPage = MainForm.Grid.Pager.PageIndex;
                      // After the reload the previous row index is reselected. Focus returns to
                      // the delete button so repeated deletes need no mouse move.
                      MainForm.Grid.Pager.RefreshPage(PageParams, oldPage, () =>
                      {
                          CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, oldIndex);
                          Form.FindControl<GraspButton>("delButton").Focus();
                      });
                  });
              });
          }

          /// <summary>
          /// Fires when the filter drop-down changes. It stores the chosen item's value as "filter"
          /// and reloads the current page, then restores the selection and puts focus back on the
          /// drop-down.
          /// </summary>
          internal void DofilterChange(object sender, EventArgs e)
          {
              // The stored value uses each mode's own scheme: -1/0/1/2 for invoice type in JH and
              // XS, or 0/1/2/3 for billing status in DK and SK.
              PageParams["filter"] = Form.FindControl<DropDownEdit>("Filter").Value;
              int oldIndex = MainForm.Grid.SelectedRowIndex, oldPage = MainForm.Grid.Pager.PageIndex;
              MainForm.Grid.Pager.RefreshPage(PageParams, oldPage, () =>
              {
                  CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, oldIndex);
                  MainForm.FindControl<DropDownEdit>("Filter").Focus();
              });
          }

          /// <summary>
          /// Double-clicking opens the invoice read-only in JH and XS. In other modes it behaves
          /// like pressing the "开票明细" button.
          /// </summary>
          internal void DoRowDoubleClick(object sender, EventArgs e)
          {
              if (!AppUtilsClient.CheckGridRow((XWGrid)MainForm.Grid, -1)) return;
              IHashObject pagereqest = new HashObject();
              // Only invoice rows are copied into the request, because bill-status rows are not
              // opened as bills here.
              if (PageParams.GetValue<string>("cmode") == "JH" || PageParams.GetValue<string>("cmode") == "XS")
              {
                  IHashObject obj = MainForm.FindControl<XWGrid>("Grid").SelectedRowData;
                  string fpnbh = obj.GetValue<string>("invoicecode");
                  int vchcode = fpnbh != string.Empty ? Convert.ToInt32(fpnbh) : 0;
                  obj.CopyTo(pagereqest);
              }
              pagereqest["vchtype"] = PageParams.GetValue<string>("cmode") == "JH" ? 996 : 997;

              if (PageParams.GetValue<string>("cmode") == "JH")
              {
                  // Viewing uses separate Query permission ids, 453 for JH and 454 for XS, which
                  // differ from the page ids returned by Limit.
                  if (!LimitUtils.Limit(453, OperatorLimit.Query, 1)) return;
                  BusinessComm.WriteLog(Form.Title, "查看", "", 0);

                  ShowBillHelper.ShowBill(pagereqest, BillOpenState.View, MainAction);
              }
              else if (PageParams.GetValue<string>("cmode") == "XS")
              {
                  if (!LimitUtils.Limit(454, OperatorLimit.Query, 1)) return;
                  BusinessComm.WriteLog(Form.Title, "查看", "", 0);

                  ShowBillHelper.ShowBill(pagereqest, BillOpenState.View, MainAction);
              }
              else DoNewButton(sender, e);
          }

          /// <summary>
          /// Sets the grid's AllowDistributing flag once the grid has loaded.
          /// </summary>
          internal void DoGridLoaded(object sender, EventArgs e)
          {
              ((XWGrid)MainForm.Grid).AllowDistributing = true;
          }

          /// <summary>
          /// Builds the mode-specific UI. Controls are registered by Name so the handlers can later
          /// find them with FindControl.
          /// </summary>
          protected override void InitPage()
          {
              // An unknown mode leaves the title unset.
              switch (PageParams.GetValue<string>("cmode"))
              {
                  case "JH":
                      Form.Title = "进货发票管理";
                      break;
                  case "XS":
                      Form.Title = "销售发票管理";
                      break;
                  case "DK":
                      Form.Title = "单据开票情况查询";
                      break;
                  case "SK":
                      Form.Title = "商品开票情况查询";
                      break;
              }

              // DoBeforeBind fills this label's text before each bind.
              TextLabel dataLable = new TextLabel { Label = "查询时间:", Name = "DataLable", Width = 300 };
              Form.Controls.Add(dataLable);
              MainForm.SecondLeft.Items.Add(dataLable);

              if (PageParams.GetValue<string>("cmode") == "JH" || PageParams.GetValue<string>("cmode") == "XS")
              {
                  // SelectedIndex 0 starts on the "all" item, whose value "-1" matches the default
                  // DoConditionQuery uses when no invoice type is chosen.
                  DropDownEdit filter = new DropDownEdit { Label = "发票类型", Name = "Filter", DropDownStyle = DropDownStyle.List, SelectedIndex = 0 };
                  filter.Change += DofilterChange;
                  ListItem all = new ListItem { Text = "全部", Value = "-1" };
                  filter.Items.Add(all);
                  ListItem ptfp = new ListItem { Text = "普通发票", Value = "0" };
                  filter.Items.Add(ptfp);
                  ListItem zzsfp = new ListItem { Text = "增值税票", Value = "1" };
                  filter.Items.Add(zzsfp);
                  ListItem otherfp = new ListItem { Text = "其它", Value = "2" };
                  filter.Items.Add(otherfp);
                  MainForm.Controls.Add(filter);
                  MainForm.SecongRight.Items.Add(filter);
              }
              else if (PageParams.GetValue<string>("cmode") == "DK" || PageParams.GetValue<string>("cmode") == "SK")
              {
                  TextLabel BtypeLable = new TextLabel { Label = "开票单位:", Name = "BtypeLable", Width = 300 };
                  Form.Controls.Add(BtypeLable);
                  MainForm.SecondLeft.Items.Add(BtypeLable);
                  // Reuses the name "Filter" so DofilterChange finds the drop-down in either mode.
                  // Here "all" is "0", unlike the "-1" used by the invoice modes.
                  DropDownEdit filter = new DropDownEdit { Label = "开票状态", Name = "Filter", DropDownStyle = DropDownStyle.List, SelectedIndex = 0 };
                  filter.Change += DofilterChange;
                  ListItem all = new ListItem { Text = "全部", Value = "0" };
                  filter.Items.Add(all);
                  ListItem ykp = new ListItem { Text = "已开票", Value = "1" };
                  filter.Items.Add(ykp);
                  ListItem wkp = new ListItem { Text = "未开票", Value = "2" };
                  filter.Items.Add(wkp);
                  ListItem bf = new ListItem { Text = "部分开票", Value = "3" };
                  filter.Items.Add(bf);
                  MainForm.Controls.Add(filter);
                  MainForm.SecongRight.Items.Add(filter);
              }
              
              GraspButton btnCondition = new GraspButton { Text = "查询条件", Name = "ConditionQuery" };
              btnCondition.Click += new EventHandler(DoConditionQuery);
              MainForm.Controls.Add(btnCondition);
              MainForm.BottomLeft.Items.Add(btnCondition);

              // The button text doubles as the mode switch that DoNewButton reads.
              GraspButton btnNew = new GraspButton();
              if (PageParams.GetValue<string>("cmode") == "JH" || PageParams.GetValue<string>("cmode") == "XS")
              { btnNew.Text = "新增"; }
              else btnNew.Text = "开票明细";
              btnNew.Name = "newButton";
              btnNew.Click += new EventHandler(DoNewButton);
              MainForm.Controls.Add(btnNew);
              MainForm.BottomLeft.Items.Add(btnNew);

              GraspButton btndel = new GraspButton();
              btndel.Text = "删除";
              btndel.Name = "delButton";
              btndel.Click += new EventHandler(DodelButton);
              // Deleting is offered only for invoices. In bill-status modes the button exists but
              // is hidden.
              btndel.IsVisible = (PageParams.GetValue<string>("cmode") == "JH") || (PageParams.GetValue<string>("cmode") == "XS");
              MainForm.Controls.Add(btndel);
              MainForm.BottomLeft.Items.Add(btndel);

              (MainForm.Grid).BeforeDataBind += DoBeforeBind;
              (MainForm.Grid).RowDoubleClick += DoRowDoubleClick;
              MainForm.Grid.Loaded += new RoutedEventHandler(DoGridLoaded);
          }

          private void CheckLimit()
          {
          }
    }
}
