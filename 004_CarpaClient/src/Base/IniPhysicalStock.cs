// Written after its menu CreateMenu/TfrmIniPhysicalStock (parid, ktypeid, operator, BrMode "N", lable Stock), its twin
// InitGoodsStock (the opening goods stock page: filter, warehouse, opening edit, batch details, bill-style entry, stock
// list), the right 期初实物库存 (736, UserLimitAction; the physical pages check it) and the physical-stock pages it opens
// as PtypeEditInputPhysicalAction does (ModifyInitQtyPhysicalAction, ModifyinitQtySLPhysicalAction,
// CheckGoodsBatchPhysicalAction, CheckGoodsBatchKWAction with pdmode "PY" and clib "I"), through IniPhysicalStockServiceProxy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient.Vch;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Base.Proxy;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using GraspControls;
using GraspControls.Tc;

namespace CarpaClient.Base
{
    /// <summary>
    /// 期初实物库存: the opening physical stock of each goods in a warehouse (IniPhysicalStocks), in quantities only.
    /// </summary>
    public class IniPhysicalStock : ReportPage<IniPhysicalStockServiceProxy>
    {
        /// <summary>
        /// The right of the opening physical stock (期初实物库存).
        /// </summary>
        const int PhysicalLimit = 736;

        #region 重载

        public override int Limit() { return PhysicalLimit; }

        public override OperatorLimit LimitType() { return OperatorLimit.LookOver; }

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
            (MainForm.Grid as DataGrid).AfterDataBind += DoAfterDataBind;
            (MainForm.Grid as DataGrid).RowDoubleClick += DoRowDoubleClick;
        }

        protected override IList<Column> AppendGridColumns()
        {
            IList<Column> udColumn = new List<Column>();
            udColumn.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            udColumn.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwptypeid", false, true, false, false, false));
            udColumn.Add(HHColumn.PtypeColumn("basebarcode", "", "ptypeid", true, true, "*@#$%8", false));
            udColumn.Add(HHColumn.PtypeColumn("unit2", "", "ptypeid", true, true, "*@#$%8", false));
            udColumn.Add(HHColumn.QtyColumn("库存数量", "qty", true, true));
            udColumn.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true, HorizontalAlignment.Left, 0));
            udColumn.Add(HHColumn.IntColumn("自增ID", "goodsorderid", false, true));
            udColumn.Add(HHColumn.IntColumn("Ucode", "Ucode", false, true));
            udColumn.Add(HHColumn.TextColumn("", "sonnum", false, true, HorizontalAlignment.Left, 0));
            udColumn.Add(HHColumn.PtypeColumn("pgmancode", "", "ptypeid", false, true, "*@#$%8", false));
            udColumn.Add(HHColumn.PtypeColumn("snmancode", "", "ptypeid", false, true, "*@#$%8", false));
            udColumn.Add(HHColumn.PtypeColumn("kwmancode", "", "ptypeid", false, true, "*@#$%8", false));
            udColumn.Add(HHColumn.TextColumn("szkwstr", "szkwstr", false, true, HorizontalAlignment.Left, 0));
            udColumn.Add(HHColumn.PtypeColumn("ptypetype", "", "ptypeid", false, true, "*@#$%8", false));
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

        internal void DoChangeInit(object sender, EventArgs e)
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
            if (!ReportCommon.CheckPtypeMode(3, obj["ptypetype"].ToString(), prec))
            {
                return;
            }
            if (SysData.TraDevVersion == 2 && !ReportCommon.CheckPtypeMode(1, obj.GetValue<string>("pgmancode"), prec))
            {
                return;
            }
            if (SysData.TraDevVersion == 3)
            {
                if (!ReportCommon.CheckPtypeMode(2, obj.GetValue<string>("snmancode"), prec))
                {
                    return;
                }
                if (obj.GetValue<decimal>("dQtyBak") == 0 && obj.GetValue<IList>("sndetails") != null && obj.GetValue<IList>("sndetails").Count > 0)
                {
                    obj["sndetails"] = null;
                    GraspMessageBox.Show("数量为0，序列号不为空，序列号将被清除！");
                }
            }
            IHashObject param = new HashObject();
            param["ptypeid"] = obj["tempptypeid"];
            param["ktypeid"] = obj["ktypeid"];
            param["qty"] = obj["dQtyBak"];
            param["total"] = obj["dTotalBak"];
            param["memo"] = string.Empty;
            param["jobnumber"] = string.Empty;
            param["holInqty"] = obj.GetValue<int>("pgmancode") == 2 ? obj.GetValue<double>("bholInqty", 0) : 0;
            param["sndetails"] = obj["sndetails"];
            param["dholqty"] = obj["dholqty"];
            param["pgmancode"] = obj["pgmancode"];
            param["mxm"] = obj["mxm"];
            param["oldgoodsorderid"] = data.GetValue<int>("goodsorderid", 0);
            param["goodsorderid"] = 0;
            param["szkwstr"] = obj["szkwstr"];
            param["sltypeid"] = obj["sltypeid"];
            Carpa.Net.WebServiceSucceedEventHandler<IHashObject> saved = objResult =>
            {
                if (objResult.GetValue<int>("snerror") < -100)
                {
                    ShowErrorAction showError = new ShowErrorAction();
                    showError.PageParams["tmpId"] = objResult.GetValue<int>("snerror");
                    showError.PageParams["errorNum"] = 100;
                    showError.ExecuteModal();
                    return;
                }
                var rowindex = (MainForm.Grid as DataGrid).SelectedRowIndex;
                (MainForm.Grid as DataGrid).Pager.RefreshPage(PageParams, (MainForm.Grid as DataGrid).Pager.PageIndex,
                    () => ReportCommon.SelectOldIndex(MainForm.Grid, rowindex));
            };
            if (sldetails != null)
            {
                param["sldetails"] = sldetails;
                Service.ModInitPhysicalStocksSL(param, saved);
            }
            else
            {
                Service.ModInitPhysicalStocks(param, saved);
            }
        }

        internal void DoSelectKtype(object sender, EventArgs e)
        {
            TcBasePageAction action = new TcBasePageAction();
            GraspXWSelectorEdit control = new GraspXWSelectorEdit();
            control.TypeName = "ktype";
            SelectorMode p1 = GraspSelectorManager.FindSelector("ktype", "ktypeselectall").Clone();
            p1.Units.Add(SelectorUnit.Sticky);
            control.Mode = p1;
            action.Form.Tag = control;
            action.PageParams["basetype"] = "k";
            action.Form.Ok += (sender1, e1) =>
            {
                var rows = (action.Form.Action as TcBasePageAction).ReturnRowDataList;
                PageParams["ktypeid"] = rows[0].GetValue<string>("ktypeid").ToString();
                PageParams["kfullname3"] = rows[0].GetValue<string>("kfullname").ToString() == string.Empty ? "全部仓库" : rows[0].GetValue<string>("kfullname").ToString();
                MainAction.UpdateLable(PageParams);
                var rowIndex = (MainForm.Grid as DataGrid).SelectedRowIndex;
                (MainForm.Grid as DataGrid).Pager.RefreshPage(PageParams, () => ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex));
            };
            action.ExecuteModal();
        }

        internal void DoBatchDetails(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
            {
                return;
            }
            var data = (MainForm.Grid as DataGrid).SelectedRowData;
            string ptypeID = data.GetValue<string>("ptypeid");
            UIUtils.CheckError(KtypeId == string.Empty || KtypeId == "00000", "现在为所有仓库合计值,请先选择某一仓库");
            UIUtils.CheckError(data.GetValue<int>("sonnum", 0) > 0, "不能查看某类商品的批次详情！");
            int lmode = new PtypeEditServiceProxy().GetPtypeInfo(ptypeID).GetValue<int>("costmode");
            UIUtils.CheckError(lmode == 0, "该商品成本算法是加权平均法，不能查看批次！");
            IHashObject objParams = new HashObject();
            objParams["szrightmodify"] = RightModify();
            objParams["ptypeid"] = ptypeID;
            objParams["ktypeid"] = KtypeId;
            objParams["kwtypeid"] = string.Empty;
            objParams["btypeid"] = string.Empty;
            objParams["lmode"] = lmode;
            objParams["cmode"] = SysData.GetSysData("iniover").ToString() == "0" ? "W" : "R";
            objParams["clib"] = "I";
            objParams["pdmode"] = "PY";
            objParams["fcflag"] = 1;
            if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(KtypeId))
            {
                TcBasePageAction actionTC = new TcBasePageAction();
                GraspXWSelectorEdit selectctl = new GraspXWSelectorEdit();
                selectctl.TypeName = "sltype";
                SelectorMode p1 = GraspSelectorManager.FindSelector("sltype", "sltypedatastop").Clone();
                p1.Units.Remove(SelectorUnit.Quantity);
                p1.Units.Add(SelectorUnit.KtypeId);
                p1.KtypeId = KtypeId;
                p1.Param["ptypeid"] = ptypeID;
                selectctl.Mode = p1;
                actionTC.Form.Tag = selectctl;
                actionTC.PageParams["basetype"] = "sl";
                actionTC.Form.Ok += (sender1, e1) =>
                {
                    var rows = (actionTC.Form.Action as TcBasePageAction).ReturnRowDataList;
                    PageParams["sltypeid"] = rows[0].GetValue<string>("sltypeid").ToString();
                    objParams["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);
                    BatchDetailsShow(ptypeID, objParams);
                };
                actionTC.ExecuteModal();
            }
            else
            {
                BatchDetailsShow(ptypeID, objParams);
            }
        }

        private void BatchDetailsShow(string ptypeID, IHashObject objParams)
        {
            var pageIndex = (MainForm.Grid as DataGrid).Pager.PageIndex;
            var rowIndex = (MainForm.Grid as DataGrid).SelectedRowIndex;
            PageAction action;
            if (SysData.TraDevVersion == 4 && ClientBillUtils.IsKwManCode(ptypeID))
            {
                var actionKw = new Report.CheckGoodsBatchKWAction();
                objParams.CopyTo(actionKw.PageParams);
                action = actionKw;
            }
            else
            {
                var actionBatch = new Report.CheckGoodsBatchPhysicalAction();
                objParams.CopyTo(actionBatch.PageParams);
                action = actionBatch;
            }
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

        internal void DoBillVchMode(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            if (!LimitUtils.Limit(PhysicalLimit, OperatorLimit.Add, 1))
            {
                return;
            }
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() != "0", "系统期初建账已经完成，不能再修改期初了！");
            TcBasePageAction action = new TcBasePageAction();
            GraspXWSelectorEdit control = new GraspXWSelectorEdit();
            control.TypeName = "ktype";
            control.ModeName = "konestop";
            action.Form.Tag = control;
            action.PageParams["basetype"] = "k";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            action.PageParams["havqty"] = false;
            action.PageParams["modename"] = "ktype";
            action.PageParams["displaystop"] = 1;
            action.PageParams["ktypeid"] = string.Empty;
            action.Form.Ok += (sender1, e1) =>
            {
                var rows = (action.Form.Action as TcBasePageAction).ReturnRowDataList;
                PageParams["ktypeid"] = rows[0].GetValue<string>("ktypeid").ToString();
                PageParams["kfullname3"] = rows[0].GetValue<string>("kfullname").ToString() == string.Empty ? "全部仓库" : rows[0].GetValue<string>("kfullname").ToString();

                var inputAction = new Init.PtypeEditInputPhysicalAction();
                inputAction.Form.Ktype.Text += PageParams["kfullname3"];
                inputAction.PageParams["ktypeid"] = PageParams["ktypeid"];
                inputAction.Form.Cancel += (sender2, e2) =>
                {
                    MainAction.UpdateLable(PageParams);
                    (MainForm.Grid as DataGrid).Pager.Refresh(PageParams);
                };
                inputAction.ExecuteModal();
            };
            action.ExecuteModal();
        }

        internal void DoStockList(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
            {
                return;
            }
            var data = (MainForm.Grid as DataGrid).SelectedRowData;
            var action = new Report.GetListStyleAction();
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid", string.Empty), "pfullname").ToString();
            action.Form.Ok += (sender1, e1) =>
            {
                string parid;
                // List style 0 lists every goods; the others list the chosen class, so the row must be one.
                if ((action.Form.ListStyle as EditControl).Value.ToString() == "0")
                {
                    parid = "00000";
                }
                else
                {
                    action.Form.DoCancel();
                    UIUtils.CheckError((int)AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid", string.Empty), "sonnum") <= 0, "只能对一类商品进行列表！");
                    parid = data.GetValue<string>("ptypeid", string.Empty);
                }
                var listAction = new IniPhysicalStock();
                listAction.PageParams["parid"] = parid;
                listAction.PageParams["ktypeid"] = KtypeId;
                listAction.PageParams["operator"] = UserInfo.UserID;
                if (!string.IsNullOrEmpty(KtypeId))
                {
                    listAction.PageParams["kfullname3"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", KtypeId, "kfullname").ToString();
                }
                listAction.PageParams["BrMode"] = "L";
                listAction.PageParams["lable"] = new List<InputUnit> { InputUnit.Qty };
                listAction.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        internal void DoBeforDataBind(object sender, EventArgs e)
        {
            ReportCommon.IsShowBoard(MainForm, PageParams.GetValue<string>("BrMode") == "N" && SysCon.DirBoard);
            IList rows = (MainForm.Grid as DataGrid).DataSource;
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty", "qty", -1, 1);
            for (int i = 0; i < rows.Count; i++)
            {
                (MainForm.Grid as DataGrid).ModifyRowData(i, rows[i]);
            }
        }

        internal void DoRowDoubleClick(object sender, EventArgs e)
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

        internal void DoAfterDataBind(object sender, EventArgs e)
        {
            // At the top class (an empty page or goods ids of 5 characters) the close button closes; below it, it goes back.
            bool goBack = false;
            if (PageParams.GetValue<string>("BrMode") == "N")
            {
                var dataSource = (MainForm.Grid as DataGrid).DataSource;
                var firstRow = (dataSource != null && dataSource.Count > 0) ? (dataSource[0] as IHashObject) : null;
                var ptypeId = firstRow != null ? firstRow.GetValue<string>("ptypeid", string.Empty) : string.Empty;
                goBack = ptypeId.Length != 5 && ptypeId != string.Empty;
            }
            MainForm.FindControl<Button>("Close").Text = goBack ? "返回(C)" : "关闭(C)";
        }

        private void BaseInfoTreeView_TreeNodeClick(object sender, EventArgs e)
        {
            IHashObject node = MainForm.BaseInfoTreeView.SelectedNode.Data as IHashObject;
            PageParams["parid"] = node.GetValue<string>("id");
        }

        private void DoFilterChange(object sender, EventArgs e)
        {
            // 0 all rows, 1 no rows of quantity 0, 2 only those.
            PageParams["filter"] = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams, () => { MainForm.FindControl<DropDownEdit>("Filter").Focus(); });
            Report.GetBasicInformation.ChangeNodeSelected(MainForm);
        }
    }
}
