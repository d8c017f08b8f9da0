/*
 * Drives the POS payment detail query report: InitPage builds the cashier and store labels and the
 * condition, view and delete buttons, and hooks the grid events. The condition dialog copies its
 * result into the shared PageParams, clears the store fields when the store id means all stores,
 * and reloads the current grid page. Before each bind the two labels are refreshed from
 * PageParams. Viewing and deleting both work on the selected grid row, and a delete is followed by
 * the same page reload with the old row reselected.
 */
using System;
using CarpaClientScheme.Report;
using Galbenia.Windows.Controls;
using System.Collections.Generic;
using CarpaServer.Report.Proxy;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClientScheme.Input;
using CarpaClient.Tc;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;
using GraspControls;
using CarpaClient.Bill.OtherBill;
using CarpaServer.Bill.OtherBill.Proxy;
using GridConfigType = CarpaServer.Common.Proxy.GridConfigType;

namespace CarpaClient.Report
{
    public class FrmMenPayDetailQuery : ReportPage<FrmMenPayDetailQueryServiceProxy>
    {
        /// <summary>
        /// 模块权限
        /// </summary>
        /// <returns></returns>
        public override int Limit()
        {
            return 530;
        }
        public override string HelpFileName()
        {
            return "POS缴款管理";
        }
        /// <summary>
        /// 追加列
        /// </summary>
        /// <returns></returns>
        protected override IList<Column> AppendGridColumns()
        {
            //允许树型查询
            MainAction.isTree = false;
            // The grid's layout settings are stored and read under this config type, so changing
            // it switches which saved column layout the report uses.
            MainForm.Grid.ConfigID = (int)GridConfigType.BrGoodService;

            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            columns.Add(HHColumn.DateColumn("单据日期", "date", true, true));
            columns.Add(HHColumn.TextColumn("缴存门店", "menname", true, true));
            // Field names and captions are comma-separated lists paired by position: eusercode
            // goes with the first caption and efullname with the second.
            columns.Add(HHColumn.EtypeColumn("eusercode,efullname","经手人编号,经手人全名"));
            // The creator and cashier columns share the field efullname and differ only in caption
            // and third argument; expansion is turned off on both.
            var tempCol =(XWBaseInfoColumn)HHColumn.EtypeColumn("efullname", "制单人","inputno");
            tempCol.AllowExpand = false;
            columns.Add(tempCol);
            tempCol = (XWBaseInfoColumn) HHColumn.EtypeColumn("efullname", "收银员","setypeid");
            tempCol.AllowExpand = false;
            columns.Add(tempCol);
            columns.Add(HHColumn.TotalColumn("本次缴款合计", "total", true, true));
            columns.Add(HHColumn.TextColumn("摘要", "summary", true, true));
            return columns;
        }

        /// <summary>
        /// The selected row index and page index are read before the refresh so the same page is
        /// reloaded with the current PageParams and the callback reselects the row by position. If
        /// rows shift after a delete, a neighbouring row ends up selected.
        /// </summary>
        public void LoadBrGridData(string atype = "")
        {
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int index = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, index, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
            });
        }

        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputSpecialPageAction action = new InputSpecialPageAction();
            // Renames the dialog's employee field so it reads as the cashier filter for this
            // report.
            action.Form.Etype.Label = "收银员";
            InputMode im = new InputMode();
            im.DataMode = CarpaClientScheme.Input.InputDataMode.DateCalendarDialog;
            im.Units.Add(InputUnit.Member);
            im.Lable.Add(InputUnit.CheckState);
            action.PageParams["mode"] = im;
            action.PageParams["type"] = 6;
            action.Form.Ok += (sender1, e1) =>
            {
                // CopyTo runs first so mdtypeid and mdfullname come from the dialog result; the
                // two lines below then override menname and menid.
                action.result.CopyTo(PageParams);
                //当门店单选为全部门店且门店编号为空时则为全部门店
                PageParams["menname"] = PageParams.GetValue<string>("mdtypeid") == "" || PageParams.GetValue<string>("mdtypeid") == "00000" ? "" : PageParams.GetValue<string>("mdfullname");
                // Example: mdtypeid "00000" gives menname "" and menid "", so the store label
                // later shows all stores; mdtypeid "00012" keeps menid "00012" and menname from
                // mdfullname.
                PageParams["menid"] = PageParams.GetValue<string>("mdtypeid") == "" || PageParams.GetValue<string>("mdtypeid") == "00000" ? "" : PageParams.GetValue<string>("mdtypeid");

                // The grid is reloaded before the condition label is updated, both from the same
                // PageParams.
                LoadBrGridData();
                MainAction.UpdateLable(PageParams);
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 绑定之前(用于第一次查询参数的设置)
        /// </summary>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // The Etype and Stores labels are found by the Name values set in InitPage; an absent
            // or empty menname shows the all-stores text.
            MainForm.FindControl<TextLabel>("Etype").Text = PageParams.GetValue<string>("efullname");
            MainForm.FindControl<TextLabel>("Stores").Text = PageParams.GetValue<string>("menname", "") == "" ? "全部门店" : PageParams.GetValue<string>("menname");
        }

        /// <summary>
        /// 数据绑定之后(用于在更改查询条件后的显示)
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowGrouping = false;
            MainForm.Grid.AllowCollapse = false;
        }
        /// <summary>
        /// 查看单据
        /// </summary>
        internal void DoViewBill(object sender, EventArgs e)
        {
            // The view permission is checked before any row is read, so a denied operator sees the
            // error even with no row selected.
            UIUtils.CheckError(!LimitUtils.Limit(824, OperatorLimit.View, 1));
            IHashObject filter = MainForm.Grid.SelectedRowData;
            // No selected row, or an empty one, ends the method with no message.
            if (filter == null || filter.Count <= 0) return;

            BillMenPayServiceProxy proxy = new BillMenPayServiceProxy();
            // vchcode is read as a string with default "0" here but as an int further down.
            bool result = proxy.IsMenPayNdxDelete(filter.GetValue<string>("vchcode", "0"));
            // The error is raised when the call returns false, so only a true result lets the bill
            // open.
            UIUtils.CheckError(!result, "该缴款单据已经不存在，不能查看详情");

            HashObject pageParams = new HashObject();
            pageParams["vchtype"] = CarpaServer.Common.Proxy.VchType.VchMenPay;
            pageParams["bosstate"] = CarpaServer.Common.Proxy.BillOpenState.View;
            pageParams["vchcode"] = filter.GetValue<int>("vchcode", 0);
            pageParams["menname"]= filter.GetValue<string>("menname", string.Empty);
            pageParams["saledate"] = filter.GetValue<string>("saledate",string.Empty);
            pageParams["etypeid"] = filter.GetValue<string>("etypeid", string.Empty);
            // The machine's MAC address goes to the bill page with the row's store, sale date and
            // employee.
            pageParams["macaddress"] = AppUtilsClient.MacAddress;
            BillMenPayAction billAction = new BillMenPayAction();
            billAction.PageParams = pageParams;
            billAction.ExecuteModal();
        }

        /// <summary>
        /// 删除单据
        /// </summary>
        internal void DoDeteleBill(object sender, EventArgs e)
        {
            // Unlike viewing, the row check comes before the delete permission check.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0)) return;
            UIUtils.CheckError(!LimitUtils.Limit(824, OperatorLimit.Del, 1));
            // vchcode is captured into param before the confirm box, so changing the selection
            // while it is open does not change which bill is deleted.
            int vchcode = MainForm.Grid.SelectedRowData.GetValue<int>("vchcode");

            IHashObject param = new HashObject();
            param["qtype"] = "DEL";
            param["vchcode"] = vchcode;
            GraspMessageBox.Confirm("该缴款单删除后不能恢复，确认删除吗？", (bool OK) =>
            {
                if (OK)
                {
                    // The grid reloads only in the service callback, after the delete has
                    // completed.
                    Service.DelMenPayBill(param, () =>
                    {
                        LoadBrGridData();
                    });
                }
            });
        }

        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a row runs the full view path, including the permission and
            // existence checks.
            DoViewBill(sender, e);
        }

        /// <summary>
        /// 初始化页面(用于设置界面上字段的Title)
        /// </summary>
        protected override void InitPage()
        {

            Form.Title = "POS缴款明细查询";
            MainForm.PageTitle.Text = Form.Title;

            // The base-info tree and its spacer are hidden because the report is a flat list.
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.BaseInfoTreeView.IsVisible = false;
            //在分区创建一个文本框
            TextLabel Etype = new TextLabel();
            Etype.Label = "内部职员:";
            Etype.Width = 150;
            // DoBeforeBind looks this label up by the name "Etype", so renaming it breaks the
            // label refresh.
            Etype.Name = "Etype";
            // Each control is added both to the form's controls and to a layout area; the layout
            // area decides where it shows.
            MainForm.Controls.Add(Etype);
            MainForm.SecondLeft.Items.Add(Etype);
            //再创建一个面板为间距
            HPanel edge = new HPanel { Width = 10 };
            MainForm.Controls.Add(edge);
            MainForm.SecondLeft.Items.Add(edge);
            //在分区创建一个文本框
            TextLabel Stores = new TextLabel();
            Stores.Label = "门店名称:";
            Stores.Width = 150;
            // DoBeforeBind finds this label by the name "Stores".
            Stores.Name = "Stores";
            MainForm.Controls.Add(Stores);
            MainForm.SecondLeft.Items.Add(Stores);

            GraspButton btnFileCondition = new GraspButton();
            btnFileCondition.Text = "查询条件";
            btnFileCondition.Name = "ConditionQuery";
            btnFileCondition.Click += DoConditionQuery;
            MainForm.Controls.Add(btnFileCondition);
            MainForm.BottomLeft.Items.Add(btnFileCondition);

            GraspButton btnReport = new GraspButton();
            btnReport.Text = "查看单据";
            btnReport.Name = "ViewBill";
            btnReport.Click += DoViewBill;
            MainForm.Controls.Add(btnReport);
            MainForm.BottomLeft.Items.Add(btnReport);

            GraspButton btnDel = new GraspButton();
            btnDel.Text = "删除单据";
            btnDel.Name = "DeteleBill";
            btnDel.Click += DoDeteleBill;
            MainForm.Controls.Add(btnDel);
            MainForm.BottomLeft.Items.Add(btnDel);

            // BeforeDataBind refreshes the labels on every bind, Loaded turns off grid features,
            // and double-click opens the bill.
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
        }
    }
}
