// Written after its menu CreateMenu/TfrmIniPhysicalStock (parid, ktypeid, operator, BrMode "N", lable Stock), its twin
// InitGoodsStock (the opening goods stock page: filter, warehouse, opening edit, batch details, bill-style entry, stock
// list), the right 期初实物库存 (736, UserLimitAction; the physical pages check it) and the physical-stock pages it opens
// as PtypeEditInputPhysicalAction does (ModifyInitQtyPhysicalAction, ModifyinitQtySLPhysicalAction,
// CheckGoodsBatchPhysicalAction, CheckGoodsBatchKWAction with pdmode "PY" and clib "I"), through IniPhysicalStockServiceProxy.
// It is InitGoodsStock's page on that service: the warehouse choice, batch details, stock list, filter, tree, data bind
// and the save (CheckAndSave, to ModInitPhysicalStocks/SL) are the twin's; here stands only what differs.
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient.Vch;
using CarpaClientScheme.Report;
using CarpaServer.Base.Proxy;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Base
{
    /// <summary>
    /// 期初实物库存: the opening physical stock of each goods in a warehouse (IniPhysicalStocks), in quantities only.
    /// </summary>
    public class IniPhysicalStock : InitGoodsStock<IniPhysicalStockServiceProxy>
    {
        /// <summary>
        /// The right of the opening physical stock (期初实物库存).
        /// </summary>
        const int PhysicalLimit = 736;

        #region 重载

        public override int Limit() { return PhysicalLimit; }

        public override void Initialize()
        {
            base.Initialize();
            // The physical grid keeps no saved column layout of the goods page's (ConfigId.InitStockPtype).
            MainForm.Grid.ConfigID = 0;
        }

        protected override void InitPage()
        {
            DropDownEdit filter = new DropDownEdit { Label = "过滤", Name = "Filter", SelectedIndex = 0, Width = 150, DropDownStyle = DropDownStyle.DropDownList };
            filter.Change += DoFilterChange;
            filter.Items.Add(new ListItem { Text = "全部", Value = 0 });
            filter.Items.Add(new ListItem { Text = "不显示数量为0的行", Value = 1 });
            filter.Items.Add(new ListItem { Text = "只显示数量为0的行", Value = 2 });
            MainForm.Controls.Add(filter);
            MainForm.ThirdRight.Items.Add(filter);

            Button changeInit = AddButton("修改期初", "ChangeInit", DoChangeInit);
            Button selectKtype = AddButton("选择仓库", "SelectKtype", DoSelectKtype);
            Button batchDetails = AddButton("批次详情", "BatchDetails", DoBatchDetails);
            Button billVchMode = AddButton("单据方式", "BillVchMode", DoBillVchMode);
            Button stockList = AddButton("库存列表", "StockList", DoStockList);

            // The opening data can be changed only until the books are opened (iniover 0).
            changeInit.IsEnabled = billVchMode.IsEnabled = SysData.GetSysData("iniover").ToString() == "0";

            MainForm.BaseInfoTreeView.IsVisible = PageParams.GetValue<string>("BrMode") == "N" && SysCon.DirBoard;
            if (PageParams.GetValue<string>("BrMode") == "N")
            {
                Form.Title = "期初实物库存";
            }
            else
            {
                Form.Title = "期初实物库存列表";
                selectKtype.IsVisible = false;
                batchDetails.IsVisible = false;
                billVchMode.IsVisible = false;
                stockList.IsVisible = false;
            }
            MainForm.PrintReport.ReportName = Form.Title.Trim();
            MainForm.PageTitle.Text = Form.Title;
            MainForm.BaseInfoTreeView.TypeName = "ptypenoserver";
            MainForm.BaseInfoTreeView.TreeNodeClick += BaseInfoTreeView_TreeNodeClick;
            MainForm.Grid.ParentIdParam = "parid";
            MainForm.Grid.TypeIdField = "ptypeid";

            ReportCommon.ForBack(MainForm, false, "", "");

            (MainForm.Grid as DataGrid).BeforeDataBind += DoBeforDataBind;
            (MainForm.Grid as DataGrid).AfterDataBind += (sender, e) => ShowGoBackButtonText();
            (MainForm.Grid as DataGrid).RowDoubleClick += DoRowDoubleClick;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // The twin's columns in quantities only: without the amounts, the secondary-unit quantity and the batch and
            // serial details.
            string[] notPhysical = { "P1", "total", "sideqty", "pgholqty", "pgdetail", "pgholinqty", "snnoidstrprint", "snnodemostrprint" };
            IList<Column> udColumn = new List<Column>();
            foreach (Column column in base.AppendGridColumns())
            {
                if (Array.IndexOf(notPhysical, column.DataField) < 0)
                {
                    udColumn.Add(column);
                }
            }
            return udColumn;
        }

        #endregion

        private Button AddButton(string text, string name, EventHandler click)
        {
            Button button = new Button { Text = text, Name = name, Width = 65 };
            button.Click += click;
            MainForm.Controls.Add(button);
            MainForm.BottomLeft.Items.Add(button);
            return button;
        }

        private string KtypeId
        {
            get { return PageParams.GetValue<string>("ktypeid", string.Empty); }
        }

        /// <summary>
        /// The two flags the physical batch pages read: the discount right, then the amount right.
        /// </summary>
        private static string RightModify()
        {
            string right = LimitUtils.Limit(PhysicalLimit, OperatorLimit.CanEditDiscount, 0) ? "1" : "0";
            return right + (LimitUtils.Limit(PhysicalLimit, OperatorLimit.CanEditAmount, 0) ? "1" : "0");
        }

        internal new void DoChangeInit(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
            if (!LimitUtils.Limit(PhysicalLimit, OperatorLimit.Add, 1))
            {
                return;
            }
            IHashObject data = (MainForm.Grid as DataGrid).SelectedRowData;
            string ptypeID = data.GetValue<string>("ptypeid", string.Empty);
            UIUtils.CheckError(KtypeId == string.Empty || KtypeId == "00000", "现在为所有仓库合计值,请先选择某一仓库");
            UIUtils.CheckError(data.GetValue<int>("sonnum", 0) > 0, "不可修改某一类商品!");
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() != "0", "系统期初建账已经完成，不能修改");
            CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "修改", "");
            // Goods of cost mode 0 take their quantity here; the others are kept by batch.
            int lmode = new PtypeEditServiceProxy().GetPtypeInfo(ptypeID).GetValue<int>("costmode");
            if (lmode != 0)
            {
                DoBatchDetails(sender, e);
                return;
            }
            ModiIni(data, ptypeID);
        }

        private void ModiIni(IHashObject data, string ptypeID)
        {
            IHashObject ptypeinfo = AppUtilsClient.GetbaseInfoCach("ptype", ptypeID);
            IHashObject obj = new HashObject();
            obj["CFlag"] = 0;
            obj["dQtyBak"] = data["qty"];
            obj["dTotalBak"] = data.GetValue<double>("total", 0);
            obj["tempptypeid"] = ptypeID;
            obj["lMode"] = 0;
            obj["pgmancode"] = ptypeinfo.GetValue<int>("capgmancode", 0);
            obj["mxm"] = data.GetValue<string>("pgdetailstr", string.Empty);
            obj["dholqty"] = data.GetValue<decimal>("pgholqty");
            obj["dholinqty"] = data.GetValue<decimal>("pgholinqty");
            obj["sndetails"] = data.GetValue<IList>("sndetails");
            obj["szkwstr"] = data.GetValue<string>("szkwstr", string.Empty);
            obj["snmancode"] = data.GetValue<int>("snmancode", 0) == 1 && SysData.TraDevVersion == 3 ? 1 : 0;
            obj["ptypetype"] = data.GetValue<int>("ptypetype", 0) == 1 && SysData.TraDevVersion == 3 ? 1 : 0;
            obj["ktypeid"] = KtypeId;
            obj["kwmancode"] = ptypeinfo.GetValue<int>("cakwmancode", 0);
            obj["goodsorderid"] = data.GetValue<int>("goodsorderid", 0);
            obj["sltypeid"] = string.Empty;
            string prec = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeID, "prec").ToString();
            // A warehouse with stock locations takes the quantities by location, as the bill-style entry does.
            if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(KtypeId))
            {
                var actionSL = new Init.ModifyinitQtySLPhysicalAction();
                actionSL.PageParams = obj;
                actionSL.PageParams["ptypeid"] = ptypeID;
                actionSL.Form.Ok += (sender1, e1) => SaveIni(prec, obj, data, actionSL.PageParams.GetValue<IList>("sldetails", null));
                actionSL.ExecuteModal();
            }
            else
            {
                var action = new Init.ModifyInitQtyPhysicalAction();
                action.PageParams = obj;
                action.Form.Ok += (sender1, e1) => SaveIni(prec, obj, data, null);
                action.ExecuteModal();
            }
        }

        /// <summary>
        /// Saves the quantity the dialog gave (obj) for the row, after the checks of the goods' tracking modes, and
        /// shows the page again on the same row.
        /// </summary>
        private void SaveIni(string prec, IHashObject obj, IHashObject data, IList sldetails)
        {
            obj["bholInqty"] = obj.GetValue<int>("pgmancode") == 2 ? obj.GetValue<double>("bholInqty", 0) : 0;
            obj["sldetails"] = sldetails;
            CheckAndSave(3, obj["ptypetype"].ToString(), prec, obj, data, sldetails != null);
        }

        /// <summary>
        /// The twin's batch details (DoBatchDetails) open the physical batches: the flags of right 736, mode "PY".
        /// </summary>
        protected override void BatchDetailsShow(string ptypeid, int pageIndex, int rowIndex, IHashObject objParams)
        {
            objParams["szrightmodify"] = RightModify();
            objParams["pdmode"] = "PY";
            objParams["fcflag"] = 1;
            if (SysData.TraDevVersion == 4 && ClientBillUtils.IsKwManCode(ptypeid))
            {
                base.BatchDetailsShow(ptypeid, pageIndex, rowIndex, objParams);
                return;
            }
            var action = new Report.CheckGoodsBatchPhysicalAction();
            objParams.CopyTo(action.PageParams);
            // Once the books are opened the batches could not change, so the page stays as it is.
            action.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                if (SysData.GetSysData("iniover").ToString() == "1")
                {
                    return;
                }
                (MainForm.Grid as DataGrid).Pager.RefreshPage(PageParams, pageIndex, () => (MainForm.Grid as DataGrid).SelectedRowIndex = rowIndex);
            };
            action.ExecuteModal();
        }

        internal new void DoBillVchMode(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            if (!LimitUtils.Limit(PhysicalLimit, OperatorLimit.Add, 1))
            {
                return;
            }
            ChooseKtypeForInput();
        }

        protected override PageAction NewInputPage()
        {
            return new Init.PtypeEditInputPhysicalAction();
        }

        protected override PageAction NewStockListPage()
        {
            return new IniPhysicalStock();
        }

        internal new void DoRowDoubleClick(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
            {
                return;
            }
            IHashObject data = (MainForm.Grid as DataGrid).SelectedRowData;
            // A class row opens its goods.
            if (data.GetValue<int>("sonnum", 0) != 0)
            {
                PageParams["parid"] = data["ptypeid"].ToString();
                MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams);
                return;
            }
            if (MainForm.FindControl<Button>("ChangeInit").IsEnabled)
            {
                DoChangeInit(sender, e);
            }
        }
    }
}
