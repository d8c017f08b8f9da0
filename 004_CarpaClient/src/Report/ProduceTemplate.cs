/*
 * Lists production templates in a grid and lets the user add, modify or delete them, or turn one
 * into an assembly or disassembly draft voucher. InitPage builds the buttons, the popup menu and
 * the grid settings. The add, modify and delete handlers and the row double-click each remember
 * the current page and selected row, open an editor or confirm dialog, and then reload that page
 * and reselect the row. CreateDraft runs after a template passes its existence check and the user
 * enters a production quantity. It saves one voucher header, one detail row per component, and one
 * row for the template's own product.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClientScheme;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient;
using Carpa.Net;
using GraspControls;
using CarpaClient.Base;
using CarpaServer.Report.Proxy;
using Carpa;
using CarpaServer.Common.Proxy;
using CarpaClient.Vch;


namespace CarpaClient.Report
{
    /// <summary>
    /// Report page backed by ProduceTemplateServiceProxy; every server call below goes through its
    /// Service property.
    /// </summary>
    public class ProduceTemplate : CarpaClientScheme.Report.ReportPage<ProduceTemplateServiceProxy>
    {
        /// <summary>
        /// The same 375 is passed to LimitUtils.Limit by the add, modify, delete and double-click
        /// handlers, each with its own operation kind.
        /// </summary>
        public override int Limit()
        {
            return 375;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.System;
        }

        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            // Columns bind to the row keys the handlers read later: "id" is the template key
            // passed to the editor and to the server checks, and "ptypeid" is the template's own
            // product.
            var columns = new List<Column>();
            columns.Add(HHColumn.IntColumn("FID", "id", false, true));
            columns.Add(HHColumn.MemoColumn("模板名称", "fullname", true, true));
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.TextColumn("备注", "comment", true, true, System.Windows.HorizontalAlignment.Left, 0));
            return columns;
        }

        protected override void InitPage()
        {
            MainForm.Title = "生产模板";
            MainForm.PageTitle.Text = "生产模板";
            // Grid layout settings are looked up by this ConfigID.
            MainForm.Grid.ConfigID = 458;
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;

            //添加新增按钮
            GraspButton add = new GraspButton();
            add.Text = "新增";
            add.Name = "Add";
            add.Click += new EventHandler(DoAddClick);
            MainForm.Controls.Add(add);
            MainForm.BottomLeft.Items.Add(add);

            //添加修改按钮
            GraspButton modify = new GraspButton();
            modify.Text = "修改";
            modify.Name = "Modify";
            modify.Click += new EventHandler(DoModifyClick);
            MainForm.Controls.Add(modify);
            MainForm.BottomLeft.Items.Add(modify);

            //添加删除按钮
            GraspButton del = new GraspButton();
            del.Text = "删除";
            del.Name = "Delete";
            del.Click += new EventHandler(DoDeleteClick);
            MainForm.Controls.Add(del);
            MainForm.BottomLeft.Items.Add(del);

            // The popup is registered under the name "darftmenu", and DoDraftClick finds it by
            // that exact string, so both must be changed together.
            PopupMenu pop = new PopupMenu();
            pop.Name = "darftmenu";
            var packageMenu = new GraspMenuItem();
            // The assembly item calls CreateDraft(1) and the disassembly item calls
            // CreateDraft(2); the value only decides which usedtype character goes on the
            // component rows and which goes on the product row.
            packageMenu.Text = "组装单草稿";
            packageMenu.Click += new EventHandler(DOPackageClick);
            pop.Items.Add(packageMenu);
            var DisassemblyMenu = new GraspMenuItem();
            DisassemblyMenu.Text = "拆装单草稿";
            DisassemblyMenu.Click += new EventHandler(DoDisassemblyClick);
            pop.Items.Add(DisassemblyMenu);

            // This button does not create a draft itself: DoDraftClick checks the template's
            // products and then opens the popup above.
            GraspButton draft = new GraspButton();
            draft.Name = "Draft";
            draft.Text = "生成草稿";
            draft.Click += DoDraftClick;
            MainForm.Controls.Add(draft);
            MainForm.BottomLeft.Items.Add(draft);
            MainForm.Controls.Add(pop);
            MainForm.BottomLeft.Items.Add(pop);
            
            // A double-click opens the same editor as the modify button.
            MainForm.Grid.RowDoubleClick += DoGridRowDoubleClick;
            MainForm.Grid.ShowFooter = false;
            MainForm.Grid.PagerShowAll = true;

        }
        /// <summary>
        /// Behaves like DoModifyClick but skips AppUtilsClient.CheckActiveThrowMessage, so only the
        /// permission check runs before the editor opens.
        /// </summary>
        private void DoGridRowDoubleClick(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowData == null) return;
            
            // The page index and row index are captured before the editor opens, so the Closed
            // handler can reload that page and reselect the same position even if the selection
            // changes meanwhile.
            int pageindex = MainForm.Grid.Pager.PageIndex;
            int index = MainForm.Grid.SelectedRowIndex;
            LimitUtils.Limit(375, OperatorLimit.Modify);

            var action = new ProduceTemplateEditAction();
            action.PageParams["mode"] = NormaleStatus.Modify;
            // In Modify mode the editor gets both the template id and its product id from the
            // selected row.
            action.PageParams["id"] = MainForm.Grid.SelectedRowData["id"];
            action.PageParams["ptypeid"] = MainForm.Grid.SelectedRowData["ptypeid"];
            action.ExecuteModal();
            // The Closed handler is attached after ExecuteModal is called. It reloads the page and
            // writes the operation log when the editor closes.
            action.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                MainForm.Grid.Pager.RefreshPage(pageindex, () => ReportCommon.SelectOldIndex(MainForm.Grid, index));
                BusinessComm.WriteLog(MainForm.Title, "修改", string.Empty, 0);
            };
        }
        /// <summary>
        /// Modify button handler; it returns at once when no row is selected, before any check or
        /// permission test runs.
        /// </summary>
        private void DoModifyClick(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowData == null) return;

            AppUtilsClient.CheckActiveThrowMessage();
            int pageindex = MainForm.Grid.Pager.PageIndex;
            int index = MainForm.Grid.SelectedRowIndex;
            LimitUtils.Limit(375, OperatorLimit.Modify);

            var action = new ProduceTemplateEditAction();
            action.PageParams["mode"] = NormaleStatus.Modify;
            action.PageParams["id"] = MainForm.Grid.SelectedRowData["id"];
            action.PageParams["ptypeid"] = MainForm.Grid.SelectedRowData["ptypeid"];
            action.ExecuteModal();
            action.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                MainForm.Grid.Pager.RefreshPage(pageindex, () => ReportCommon.SelectOldIndex(MainForm.Grid, index));
                BusinessComm.WriteLog(MainForm.Title, "修改", string.Empty, 0);
            };
        }

        /// <summary>
        /// Add needs no selected row; it passes id 0 in Add mode and still captures the current row
        /// index so the same position is reselected after the refresh.
        /// </summary>
        private void DoAddClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            int pageindex = MainForm.Grid.Pager.PageIndex;
            int index = MainForm.Grid.SelectedRowIndex;

            LimitUtils.Limit(375, OperatorLimit.Add);
            var action = new ProduceTemplateEditAction();
            action.PageParams["mode"] = NormaleStatus.Add;
            action.PageParams["id"] = 0;
            action.ExecuteModal();
            action.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                MainForm.Grid.Pager.RefreshPage(pageindex, () => ReportCommon.SelectOldIndex(MainForm.Grid, index));
                BusinessComm.WriteLog(MainForm.Title, "新增", string.Empty, 0);
            };
        }

        /// <summary>
        /// Both menu handlers only pass the draft kind on to CreateDraft.
        /// </summary>
        private void DoDisassemblyClick(object sender, EventArgs e)
        {
            CreateDraft(2);
        }

        private void DOPackageClick(object sender, EventArgs e)
        {
            CreateDraft(1);
        }

        /// <summary>
        /// vchtype 1 is assembly and 2 is disassembly. Any value other than 1 takes the disassembly
        /// branch. The work runs in order: a null-selection guard, the active check, the template
        /// existence check on the server, a permission check, a quantity dialog, and then the saves
        /// inside the dialog's Ok handler.
        /// </summary>
        private void CreateDraft(int vchtype)
        {
            MessageBoxShowClosedHandler viewCreditClosedHandler = null;
            if (MainForm.Grid.SelectedRowData == null) return;
            AppUtilsClient.CheckActiveThrowMessage();
            int BakVchCode = 0;
            int ReturnValue = 0;
            int rowindex = MainForm.Grid.SelectedRowIndex;
            IHashObject rowdata = MainForm.Grid.SelectedRowData;
            //判断该模板是否存在
            if (Service.CheckTemplateExist(
                 int.Parse(rowdata.GetValue<string>("id"))) == 0)
            {
                string msg = "该生产模板已删除！";
                if (viewCreditClosedHandler == null)
                {
                    viewCreditClosedHandler =
                        new MessageBoxShowClosedHandler(() =>
                        {
                            MainForm.Grid.DeleteSelectedRow();
                            MainForm.Grid.Pager.Refresh();
                        });
                }

                //显示提示信息
                GraspMessageBox.Show(msg, viewCreditClosedHandler);
                return;
            }

            // The permission checked here is 16 with Add, the same 16 that is written as vchtype
            // on the header and every detail row.
            LimitUtils.Limit(16, OperatorLimit.Add);

            var datenow = UserInfo.LoginDate;
            IHashObject parms = new HashObject();
            // "lNdxId" holds 0 here and only gets the template id inside the Ok handler, just
            // before CheckProdure is called.
            parms["mode"] = "R";
            parms["dbName"] = "Dly";
            parms["tableID"] = 0;
            parms["ptypeid"] = "";
            parms["fullname"] = 0;
            parms["dQty"] = 0;
            parms["lNdxId"] = 0;
            char charone;
            char chartwo;
            // Components and the finished product get opposite usedtype characters. For assembly,
            // components get '1' and the product gets '2'; for disassembly the two are swapped.
            if (vchtype == 1)
            {
                charone = '1';
                chartwo = '2';
            }
            else
            {
                charone = '2';
                chartwo = '1';
            }
            string inputNo = UserInfo.UserID;
            string etypeID = "";
            // A user whose ID is "00000" leaves etypeID empty; any other user ID becomes the
            // employee on the header and component rows.
            if (inputNo != "00000")
            {
                etypeID = inputNo;
            }
            decimal ProQty = 0;

            //生产配料开始。
            var action = new ProduceQtyAction();
            action.ExecuteModal();
            // All saving happens in the Ok handler of the quantity dialog, so cancelling the
            // dialog writes nothing. ProQty is read from the dialog's qty field.
            action.Form.Ok += (sender1, e1) =>
            {
                ProQty = action.qty;
                string LndxID = rowdata.GetValue<string>("id");
                parms["lNdxId"] = LndxID;
                parms["OperatorID"] = UserInfo.UserID;
                // CheckProdure returns one row per template component, each with "ptypeid" and a
                // per-unit "qty".
                System.Collections.IList rowdatalist = Service.CheckProdure(parms);
                foreach (IHashObject item in rowdatalist)
                {

                    decimal Qty = item.GetValue<decimal>("qty", 0);
                    // Each component's total is the entered quantity times its per-unit qty. For
                    // example, ProQty 2000 and Qty 600000 give 1.2e9, which is above the 1e9
                    // limit. The error then names the grid row (rowindex + 1) and the component's
                    // 1-based position.
                    if ((ProQty * Qty) > 1000000000)
                    {
                        var ID = rowdatalist.IndexOf(item) + 1;
                        UIUtils.CheckError(true, $"第{rowindex + 1}行模板第{ID}个商品生产数量超大。");
                    }
                }

                string VoucherNO = string.Empty;
                // A voucher number is fetched only when automatic numbering is on; otherwise the
                // header's "number" stays empty. The number is fetched with the machine's MAC
                // address, and IncVchNumberDraft at the end uses the same address.
                if (SysCon.BillAutoNumber)
                {
                    var macAddress = AppUtilsClient.MacAddress;
                    VoucherNO = Service.GetSn(macAddress);
                }
                if (string.IsNullOrEmpty(etypeID) && UserInfo.UserID != "00000")
                {
                    etypeID = UserInfo.UserID;
                }
                //插入nvch,生成单据
                foreach (IHashObject item in rowdatalist)
                {

                    // NO is the 1-based position of the component as found by IndexOf. Only the
                    // first component causes the header to be saved, so all detail rows share that
                    // header's BakVchCode. If CheckProdure returns no rows, no header is saved and
                    // the product row below is written with BakVchCode still 0.
                    var NO = rowdatalist.IndexOf(item) + 1;
                    var ptypeid = item.GetValue<string>("ptypeid");
                    var Qty = item.GetValue<decimal>("qty");
                    // The cost mode is looked up for each component's product and stored on its
                    // detail row; the product row at the end uses 0 instead.
                    var CostMode = Convert.ToInt32(AppUtilsClient.GetCostModel(ptypeid));
                    if (NO == 1)
                    {
                        // nvchmodel is never saved; it holds only the first component and the
                        // employee, and is passed to ClientBillUtils.GetComment to build the
                        // header summary.
                        IHashObject nvchmodel = new HashObject();
                        nvchmodel["atypeid"] = "00000";//账套默认
                        var Details = new List<IHashObject>();
                        IHashObject loadModel = new HashObject();
                        loadModel["ptypeid"] = ptypeid;
                        Details.Add(loadModel);
                        nvchmodel["details"] = Details;
                        nvchmodel["btypeid"] = "";
                        nvchmodel["etypeid"] = etypeID;
                        nvchmodel["ktypeid"] = "";
                        nvchmodel["vchtype"] = 16;
                        nvchmodel["total"] = 0;
                        var comment = ClientBillUtils.GetComment(nvchmodel);
                        IHashObject NdxModel = new HashObject();
                        //往stockmaster里添加单据
                        //查询出新增单据的newKid
                        NdxModel["date"] = datenow;
                        NdxModel["number"] = VoucherNO;
                        NdxModel["vchtype"] = 16;
                        NdxModel["summary"] = comment;
                        NdxModel["comment"] = "";
                        NdxModel["btypeid"] = "";
                        NdxModel["etypeid"] = etypeID;
                        NdxModel["ktypeid"] = "";
                        NdxModel["ktypeid2"] = "";
                        NdxModel["atypeid"] = "";
                        NdxModel["ifcheck"] = 1;
                        NdxModel["checke"] = "";
                        NdxModel["period"] = 0;
                        NdxModel["accounte"] = "";
                        NdxModel["inputno"] = inputNo;
                        NdxModel["postno"] = UserInfo.UserID;//制单人改为当前用户
                        // The header is saved as a draft; "draft" = 1 is the only field here that
                        // marks it so.
                        NdxModel["draft"] = 1;
                        NdxModel["redword"] = "F";
                        NdxModel["attach"] = 0;
                        NdxModel["billtype"] = 0;
                        NdxModel["gatheringdate"] = "";
                        NdxModel["projectid"] = "";
                        NdxModel["vipcardid"] = 0;
                        NdxModel["vipdiscount"] = 0;
                        NdxModel["defdiscount"] = 0;
                        NdxModel["total"] = 0;
                        NdxModel["invocetag"] = 00000; //2014-7-1 增加单据发票状态
                        NdxModel["isretail"] = 0;    //2014-8-25增加单据批发状态，默认为0
                        NdxModel["isfull"] = 0;
                        NdxModel["fromordercode"] = 0;
                        NdxModel["feebtypeid"] = "";
                        NdxModel["savecardid"] = 0;
                        // SaveToDlyNdx returns the new voucher code, or -1 on failure; CheckError
                        // stops the process on -1 before any detail row is written.
                        BakVchCode = Service.SaveToDlyNdx(NdxModel);
                        UIUtils.CheckError(BakVchCode == -1, "数据库操作失败！");
                    }
                    IHashObject model = new HashObject();
                    //往stockdetail里添加单据
                    model["vchcode"] = BakVchCode;
                    model["atypeid"] = "0000100001";
                    model["btypeid"] = "";
                    model["etypeid"] = etypeID;
                    model["ktypeid"] = "";
                    model["ktypeid2"] = "";
                    model["ptypeid"] = ptypeid;
                    // The component quantity is ProQty times the per-unit qty, with FormatQty
                    // applied to both factors and again to the product. For example, 3 times 2.5
                    // gives 7.5 before FormatQty formats the result. "assqty" gets the same value.
                    model["qty"] = FormatData.FormatQty(FormatData.FormatQty(ProQty) * FormatData.FormatQty(Qty));
                    model["discount"] = 1;
                    model["discountprice"] = 0;
                    model["costtotal"] = 0;
                    model["costprice"] = 0;
                    model["blockno"] = "";
                    model["goodsno"] = 0;
                    model["price"] = 0;
                    model["total"] = 0;
                    model["prodate"] = "";
                    model["taxprice"] = 0;
                    model["taxtotal"] = 0;
                    model["comment"] = "";
                    model["date"] = datenow;
                    // Component rows carry charone, which was chosen above from the draft kind.
                    model["usedtype"] = charone;
                    model["period"] = 0;
                    model["tax_total"] = 0;
                    model["tax"] = 0;
                    model["discounttotal"] = 0;
                    model["assqty"] = FormatData.FormatQty(FormatData.FormatQty(ProQty) * FormatData.FormatQty(Qty));
                    model["assprice"] = 0;
                    model["assdiscountprice"] = 0;
                    model["asstaxprice"] = 0;
                    model["unitrate"] = 0;
                    model["vchtype"] = 16;
                    model["costmode"] = CostMode;
                    model["unit"] = 0;
                    model["ordercode"] = 0;
                    model["orderdlycode"] = 0;
                    model["invocetotal"] = 0;
                    model["projectid"] = "";
                    model["price"] = 0;
                    model["handinputzero"] = 0;
                    model["pstatus"] = 0;
                    model["vipcardid"] = 0;
                    model["promovchcode"] = 0;
                    model["feetotal"] = 0;
                    model["inprice"] = 0;
                    model["intotal"] = 0;
                    model["sideqty"] = 0;
                    model["pgholqty"] = 0;
                    model["pgholinqty"] = 0;
                    model["orderuniqueid"] = null;
                    model["retailprice"] = 0;
                    // Each component row is saved on its own call; a -1 result stops the loop.
                    // Rows saved before that point and the header are not removed by this code.
                    ReturnValue = Service.SaveToDly(model);
                    UIUtils.CheckError(ReturnValue == -1, "数据库操作失败！");
                }
                //生成草稿  
                IHashObject draftmodel = new HashObject();
                draftmodel["vchcode"] = BakVchCode;
                draftmodel["atypeid"] = "0000100001";
                draftmodel["btypeid"] = "";
                draftmodel["etypeid"] = "";
                draftmodel["ktypeid"] = "";
                draftmodel["ktypeid2"] = "";
                draftmodel["ptypeid"] = rowdata.GetValue<string>("ptypeid", "");
                draftmodel["qty"] = FormatData.FormatQty(ProQty);
                draftmodel["discount"] = 1;
                draftmodel["discountprice"] = 0;
                draftmodel["costtotal"] = 0;
                draftmodel["costprice"] = 0;
                draftmodel["blockno"] = "";
                draftmodel["goodsno"] = 0;
                draftmodel["price"] = 0;
                draftmodel["total"] = 0;
                draftmodel["prodate"] = "";
                draftmodel["taxprice"] = 0;
                draftmodel["taxtotal"] = 0;
                draftmodel["comment"] = "";
                draftmodel["date"] = datenow;
                draftmodel["usedtype"] = chartwo;
                draftmodel["period"] = 0;
                draftmodel["tax_total"] = 0;
                draftmodel["tax"] = 0;
                draftmodel["discounttotal"] = 0;
                draftmodel["assqty"] = FormatData.FormatQty(ProQty);
                draftmodel["assprice"] = 0;
                draftmodel["assdiscountprice"] = 0;
                draftmodel["asstaxprice"] = 0;
                draftmodel["unitrate"] = 0;
                draftmodel["vchtype"] = 16;
                draftmodel["costmode"] = 0;
                draftmodel["unit"] = 0;
                draftmodel["ordercode"] = 0;
                draftmodel["orderdlycode"] = 0;
                draftmodel["invocetotal"] = 0;
                draftmodel["projectid"] = "";
                draftmodel["price"] = 0;
                draftmodel["handinputzero"] = 0;
                draftmodel["pstatus"] = 0;
                draftmodel["vipcardid"] = 0;
                draftmodel["promovchcode"] = 0;
                draftmodel["feetotal"] = 0;
                draftmodel["inprice"] = 0;
                draftmodel["intotal"] = 0;
                draftmodel["sideqty"] = 0;
                draftmodel["pgholqty"] = 0;
                draftmodel["pgholinqty"] = 0;
                draftmodel["orderuniqueid"] = null;
                draftmodel["retailprice"] = 0;
                ReturnValue = Service.SaveToDly(draftmodel);
                UIUtils.CheckError(ReturnValue == -1, "数据库操作失败！");
                // The draft number counter is advanced only after every row has been saved, and
                // only when automatic numbering is on, matching the GetSn call above.
                if (SysCon.BillAutoNumber)
                {
                    Service.IncVchNumberDraft(16, AppUtilsClient.MacAddress);
                }
                GraspMessageBox.Show("草稿生成成功!");
            };
        }

        /// <summary>
        /// The selected row data, page index and row index are captured before the confirm dialog,
        /// so the delete uses the row that was selected when the button was clicked.
        /// </summary>
        private void DoDeleteClick(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowData == null) return;
            AppUtilsClient.CheckActiveThrowMessage();
            IHashObject rowdata = MainForm.Grid.SelectedRowData;
            int pageindex = MainForm.Grid.Pager.PageIndex;
            int index = MainForm.Grid.SelectedRowIndex;

            LimitUtils.Limit(375, OperatorLimit.Modify);
            GraspMessageBox.ConfirmOk("您确信要删除所选择的模板吗？", delegate
            {
                //初始化参数
                IHashObject parms = new HashObject();
                // The delete request uses mode "D" against "Ndx" with the template id as
                // "tableID"; the product and quantity fields are sent empty or zero.
                parms["mode"] = "D";
                parms["dbName"] = "Ndx";
                parms["tableID"] = rowdata.GetValue<string>("id");
                parms["ptypeid"] = "";
                parms["fullname"] = "";
                parms["dQty"] = 0;
                parms["lNdxId"] = 0;
                parms["OperatorID"] = UserInfo.UserID;
                // The grid refresh runs in DelProdure's callback, but the log line after it is
                // written as soon as the call is made, without waiting for that callback.
                Service.DelProdure(parms, delegate
                {
                    MainForm.Grid.Pager.RefreshPage(pageindex, () => ReportCommon.SelectOldIndex(MainForm.Grid, index));
                });
                //输出日志
                BusinessComm.WriteLog(MainForm.Title, "删除", string.Empty, 0);
            });
        }

        private void DoDraftClick(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowData == null) return;
            AppUtilsClient.CheckActiveThrowMessage();
            //检查商品是否停用
            IHashObject rowdata = MainForm.Grid.SelectedRowData;
            // CheckPtype is asked about the template id, and a result above zero stops the process
            // through CheckError before the menu is shown.
            var checkptype = Service.CheckPtype(rowdata.GetValue<int>("id"));
            if (checkptype > 0)
            {
                UIUtils.CheckError(true, "有商品被停用，不能生成拆装单!");
            }
            // The sender is cast to GraspButton because this handler is attached only to the Draft
            // button; its position and width place the menu just to the right of the button's top
            // edge.
            GraspButton btn = sender as GraspButton;
            MainForm.FindControl<PopupMenu>("darftmenu").PopupAt(
                new Point(btn.Position.X + btn.ActualWidth, btn.Position.Y));
        }
    }
}
