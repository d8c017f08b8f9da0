/*
 * Shows an invoice-detail query report whose permission id, grid configuration, title and columns
 * follow the typesort page parameter, DK or SK. It plugs into the report page by overriding Limit,
 * LimitType, AppendGridColumns and InitPage. InitPage wires a button and row double-clicks to
 * DoOpenBill. DoOpenBill opens the selected row's invoice view-only after a read-permission check
 * chosen by its imode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaClient.BillRunner;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClientScheme.Report;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using GraspControls;
using System.Windows;
using CarpaServer.Other.Proxy;

namespace CarpaClient.Other
{
    public class frmSelectBill_list : ReportPage<frmSelectBill_listServiceProxy>
    {
         /// <summary>
         /// Any typesort other than DK or SK, including a missing one, yields 0.
         /// </summary>
         public override int Limit()
        {
             string limit = PageParams.GetValue<string>("typesort");
             switch (limit)
            {
                case "DK":
                    return 482;
                case "SK":
                    return 483;
                default:
                    return 0;
            }
        }
         public override OperatorLimit LimitType()
         {
             return OperatorLimit.Query;
         }

         protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
         {
             // The grid config id follows the same typesort split as Limit. Any other value leaves
             // it unchanged.
             MainAction.isTree = false;
             string typeSort = this.PageParams.GetValue<string>("typesort");
             switch (typeSort)
             {
                 case "DK":
                     MainForm.Grid.ConfigID = 857;
                     break;
                 case "SK":
                     MainForm.Grid.ConfigID = 712;
                     break;
             }
             IList<Column> result = new List<Column>();
             result.Add(HHColumn.DateColumn("开票日期", "vchdate", true, true));
             result.Add(HHColumn.TextColumn("发票内部号", "invoicecode", false, true));
             result.Add(HHColumn.TextColumn("imode", "imode", false, true));
             result.Add(HHColumn.EtypeColumn("eusercode,efullname", "开票人编号,开票人全名", "etypeid", true, true, "*@#$%8"));
             result.Add(HHColumn.TextColumn("发票号", "invoiceno", true, true));
             result.Add(HHColumn.DateColumn("收付款日期", "paydate", true, true));
             result.Add(HHColumn.TextColumn("发票类型", "invoicetype", true, true));
             result.Add(HHColumn.TextColumn("开票方式", "invoicemode", true, true));
             result.Add(HHColumn.DateColumn("单据日期", "billdate", true, true));
             result.Add(HHColumn.TextColumn("单据编号", "binumber", true, true));
             result.Add(HHColumn.TextColumn("单据类型", "vchname", true, true));
             result.Add(HHColumn.BtypeColumn("busercode,bfullname", "开票单位编号,开票单位全名", "btypeid", true, true, "*@#$%8"));
             // Every typesort except DK also gets product, unit and quantity columns. Both
             // remaining-balance columns have expressions and sorting turned off.
             if (PageParams.GetValue<string>("typesort") != "DK")
             {
                 result.Add(HHColumn.PtypeColumn("pusercode,pfullname","","ptypeid",true,true, "*@#$%8"));
                 result.Add(HHColumn.TextColumn("计量单位", "unitrate", true, true));
                 result.Add(HHColumn.QtyColumn("数量", "qty", true, true));
                 result.Add(HHColumn.QtyColumn("开票数量", "findqty", true, true));
                 XWNumberColumn col = (XWNumberColumn)CarpaClient.Common.HHColumn.QtyColumn("未开票余数", "qty1", true, true);
                 col.AllowExpression = false;
                 col.AllowSort = false;
                 result.Add(col);
             }
             result.Add(HHColumn.TotalColumn("价税合计", "tax_total", true, true));
             result.Add(HHColumn.TotalColumn("开票金额", "findtotal", true, true));
             XWNumberColumn col1 = (XWNumberColumn)CarpaClient.Common.HHColumn.TotalColumn("未开票余额", "total1", true, true);
             col1.AllowExpression = false;
             col1.AllowSort = false;
             result.Add(col1);
             return result;
         }

         internal void DoOpenBill(object sender, EventArgs e)
         {
             // Returns quietly when CheckGridRow rejects the grid state. invoicecode must hold an
             // integer. An empty value means not yet invoiced and raises the error, while
             // non-numeric text makes Convert.ToInt32 throw FormatException.
             if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
                 return;
             IHashObject row = MainForm.FindControl<XWGrid>("Grid").SelectedRowData;
             string invoicecode = row.GetValue<string>("invoicecode");
             int invoiceid = invoicecode != string.Empty ? Convert.ToInt32(invoicecode) : 0;
             UIUtils.CheckError(invoiceid == 0, "此单据还未开票，无法查看！");
             string imode = row.GetValue<string>("imode");
             // An empty imode opens nothing. Otherwise the action is logged and the whole row is
             // copied into the parameters. vchtype is set to 996 when imode equals the compared
             // literal and 997 otherwise. The two branches differ only in the permission id
             // checked before the bill opens.
             if (!string.IsNullOrEmpty(imode))
             {
                 CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "查看", "", 0);
                 IHashObject pageParams = new HashObject();
                 row.CopyTo(pageParams);
                 pageParams["vchtype"] = imode == "进货单据" ? 996 : 997;
                 if (imode == "进货单据")
                 {
                     if (!CarpaClient.Common.LimitUtils.Limit(453, OperatorLimit.Read, 1))
                         return;
                     ShowBillHelper.ShowBill(pageParams, BillOpenState.ViewOnly, MainAction);
                 }
                 else
                 {
                     if (!CarpaClient.Common.LimitUtils.Limit(454, OperatorLimit.Read, 1))
                         return;
                     ShowBillHelper.ShowBill(pageParams, BillOpenState.ViewOnly, MainAction);
                 }
             }
         }

         internal void DoGridLoaded(object sender, EventArgs e)
         {
             MainForm.Grid.AllowDistributing =true;
         }

         protected override void InitPage()
         {
             // The title is set only for DK and SK; other values keep the form's existing title.
             string type = PageParams.GetValue<string>("typesort");
             switch (type)
             {
                 case "DK":
                     Form.Title = "单据开票明细";
                     break;
                 case "SK":
                     Form.Title = "商品开票明细";
                     break;
             }

             // The button is added both to the form's controls and to the bottom-left bar. It
             // shares one handler with row double-clicks, and distributing is enabled only after
             // the grid has loaded.
             GraspButton openBill = new GraspButton();
             openBill.Text = "查看单据";
             openBill.Name = "openBill";
             openBill.Click += new EventHandler(DoOpenBill);
             MainForm.Controls.Add(openBill);
             MainForm.BottomLeft.Items.Add(openBill);
             MainForm.Grid.RowDoubleClick += new EventHandler(DoOpenBill); //双击打开单据
             MainForm.Grid.Loaded += new RoutedEventHandler(DoGridLoaded);
         }
    }
}
