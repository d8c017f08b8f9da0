/*
 * Drives an import hub page. A tree of import categories on the left filters a grid of import
 * entries, and double-clicking a grid row opens the page that runs that entry's import. Initialize
 * sizes the tree and grid from the host window. doRefreshGrid copies the selected tree node's
 * typeid into PageParams and reloads the grid pager. OnRowDoubleClick dispatches on the row's
 * parid and typeid pair: most branches first check a flag on Limit and refuse through TipMsg, then
 * create the target action with ObjectFactory, fill its PageParams and open it as an MDI page or a
 * modal dialog.
 */
using System;
using System.ComponentModel;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using CarpaClient.ImportOCX;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.ImportOCX.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.ImportOCX
{
    /// <summary>
    /// Page action that pairs DataImportForm with DataImportServiceProxy. Form and Service come
    /// from the PageAction base. In this class, Service is called only by the voucher template
    /// branch; every other branch works on the client alone.
    /// </summary>
    public class DataImportAction :PageAction<DataImportForm, DataImportServiceProxy>
    {
        /// <summary>
        /// Runs the base initialization before it touches Form's controls. The sizes set here are
        /// fixed once, and nothing else in this class sets them again, so later changes to the host
        /// size are not followed.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // The tree and the grid get the same height, which is the host height minus 223. For
            // example, a host 900 pixels high gives both 677. The grid width is the host width
            // minus 223, so a host 1200 pixels wide gives a grid 977 wide.
            Form.tree1.Height = UIUtils.ApplicationHostSize.Height - 223;
            Form.grid.Height = UIUtils.ApplicationHostSize.Height -223;
            Form.grid.Width = UIUtils.ApplicationHostSize.Width -223;
            
        }

        /// <summary>
        /// 单击左侧树触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doRefreshGrid(object sender, EventArgs e)
        {
            // With no node selected, the method returns and the grid keeps the rows it already
            // shows.
            TreeNode node = Form.tree1.SelectedNode;
            if (node == null) return;

            // The node's Data must be an IHashObject, or the cast throws. Its typeid is written
            // into the page's shared PageParams, so it stays there for later refreshes. The whole
            // PageParams object is handed to the pager as the parameters for fetching that
            // category's rows.
            PageParams["typeid"] = ((IHashObject)node.Data)["typeid"];
            // Refreshing through the pager reloads the rows with the new typeid instead of
            // filtering the rows that are already loaded.
            Form.grid.Pager.Refresh(PageParams);

            // Forces a layout pass after the reload, so the grid's rows and size are recalculated
            // at once rather than on the next render.
            Form.grid.UpdateLayout();
        }

        /// <summary>
        /// Sets the same hover hint on every grid row. The text tells the user that double-clicking
        /// a row runs an Excel data import, which is the action OnRowDoubleClick performs.
        /// </summary>
        internal void OnRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            e.Hint = "鼠标双击可执行Excel数据导入";
        }
        
        /// <summary>
        /// Shared refusal used by the permission checks. It joins "no" + fullname + "import
        /// permission"; for example, a fullname of 商品类别 produces 没有商品类别导入权限. The caller returns
        /// right after, so no page opens.
        /// </summary>
        private void TipMsg(string fullname)
        {
            MessageBox.Show("没有" + fullname + "导入权限");
        }
        /// <summary>
        /// Main dispatcher. It reads parid (the group) and typeid (the entry) from the selected row
        /// as strings, switches on parid, then switches on typeid inside that group. Any pair not
        /// listed falls to a default that does nothing, so double-clicking an unlisted row has no
        /// visible effect. Where a branch has a Limit check, a false flag shows TipMsg and returns
        /// before any action object is created.
        /// </summary>
        internal void OnRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            // A null selection and a row without parid both show the same "no item selected"
            // message.
            if (data == null)
            {
                MessageBox.Show("没有选中任何项目");
                return;
            }

            // Only the presence of parid is checked here; typeid and fullname are read directly
            // below.
            if (!data.ContainsKey("parid"))
            {
                MessageBox.Show("没有选中任何项目");
                return;
            }
            // ToString turns all comparisons into text, so a numeric parid of 1 from the data
            // source still matches case "1". The typeid values are unique across groups in this
            // method, but each is matched only inside its own parid block.
            string parid = data["parid"].ToString();
            string typeid = data["typeid"].ToString();
            string fullname = data["fullname"].ToString();

            // In C#, all case sections of one switch share a single declaration space. That is why
            // locals inside one group need distinct names, for example btypelistaction and
            // btypelistaction2. The same name, such as buyBillForm, can reappear under a different
            // parid because that is a separate switch.
            switch (parid)
            {
                case "1":   //基础资料
                    
                    switch (typeid)
                    {
                        case "1"://商品类别
                            // The base-data list branches follow one pattern. Each checks its own
                            // Limit flag, creates a list action, sets parid and the "dr" entry in
                            // PageParams, and opens the page as an MDI child.
                            if (!Limit.LIMIT_GOODS_BASE_EXPORTIN)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction ptypelistaction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.PtypeListAction));
                            ptypelistaction.PageParams["parid"] = "00000";
                            ptypelistaction.PageParams["dr"] = "dr";
                            ptypelistaction.ExecuteMDI();
                            break;
                        // Cases 2 and 3 open the same BtypeListAction. They differ only in the
                        // permission flag checked and the parid passed: 00001 versus 00002.
                        case "2":
                            if (!Limit.LIMIT_CLIENT_BASE_EXPORTIN)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction btypelistaction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.BtypeListAction));
                            btypelistaction.PageParams["parid"] = "00001";
                            btypelistaction.PageParams["dr"] = "dr";
                            btypelistaction.ExecuteMDI();
                            break;
                        case "3":
                            if (!Limit.LIMIT_SUPPLY_BASE_EXPORTIN)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction btypelistaction2 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.BtypeListAction));
                            btypelistaction2.PageParams["parid"] = "00002";
                            btypelistaction2.PageParams["dr"] = "dr";
                            btypelistaction2.ExecuteMDI();
                            break;
                        case "4":
                            if (!Limit.LIMIT_DEPARTMENT_BASE_EXPORTIN)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            // The department list gets parid 00000, as do the product, stock and
                            // area lists. Only the employee list and the two BtypeListAction
                            // branches use other parid values.
                            PageAction deptlistaction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.DeptListAction));
                            deptlistaction.PageParams["parid"] = "00000";
                            deptlistaction.PageParams["dr"] = "dr";
                            deptlistaction.ExecuteMDI();
                            break;
                        case "5":
                            if (!Limit.LIMIT_EMPLOYEE_BASE_EXPORTIN)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction employeelistaction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.EmployeeListAction));
                            employeelistaction.PageParams["parid"] = "00001";
                            employeelistaction.PageParams["dr"] = "dr";
                            employeelistaction.ExecuteMDI();
                            break;
                        case "6":
                            if (!Limit.LIMIT_STOCK_BASE_EXPORTIN)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction stocklistaction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.StockListAction));
                            stocklistaction.PageParams["parid"] = "00000";
                            stocklistaction.PageParams["dr"] = "dr";
                            stocklistaction.ExecuteMDI();
                            break;
                        case "7":
                            if (!Limit.LIMIT_AREA_BASE_EXPORTIN)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction arealistaction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.AreaListAction));
                            arealistaction.PageParams["parid"] = "00000";
                            arealistaction.PageParams["dr"] = "dr";
                            arealistaction.ExecuteMDI();
                            break;
                        case "39":
                            // Case 39 does not set PageParams on the action itself. It builds a
                            // separate HashObject with ntype "exp" and dr, then hands that, the
                            // new BTypeCreditAction and this page's Form to
                            // ActionFormEvent.doExecuteMDI.
                            if (!Limit.LIMIT_CONTANTSOT_CREDITBATCHINEXPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            IHashObject parms = new HashObject();
                            parms["ntype"] = "exp";
                            parms["dr"] = "dr";
                            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.BTypeCreditAction)), parms, Form);
                            break;
                        case "31":  //凭证模板
                            // The voucher template branch has no Limit flag. It asks the server
                            // which voucher setting is active, then shows a refusal message for
                            // one setting before choosing a template file.
                            int type = this.Service.GetIsUseVoucher();

                            if (type == (int)SysData.IsUseVoucher.GRASP) 
                            {
                                MessageBox.Show("系统使用grasp科目时，不支持凭证模板导入");
                                return; 
                            }

                            string fileName = string.Empty;
                            // Each of the three accounting standard values maps to its own
                            // template XML file name. Any value not listed leaves fileName as
                            // string.Empty.
                            switch (type)
                            {
                                case (int)SysData.IsUseVoucher.ACCOUNT_QY:
                                    fileName = "企业会计制度凭证模板.xml";
                                    break;
                                case (int)SysData.IsUseVoucher.ACCOUNT_KQY:
                                    fileName = "小企业会计准则凭证模板.xml";
                                    break;
                                case (int)SysData.IsUseVoucher.ACCOUNT_NEW:
                                    fileName = "新会计准则凭证模板.xml";
                                    break;
                            }

                            // An empty fileName is passed to UIUtils.CheckError with a message
                            // saying no matching template was found.
                            if (string.IsNullOrEmpty(fileName))
                                UIUtils.CheckError(true, "没有找到相关模板");

                            // The current user's ID is packed into a new HashObject and passed to
                            // ImportUtils.Add. The path that Add returns is sent, together with
                            // the chosen template file name, through ImportUtils.SendConfigData.
                            IHashObject hoHashObject = new HashObject();
                            hoHashObject.Add("UserID", UserInfo.UserID);
                            string strPath = ImportUtils.Add(hoHashObject);
                            ImportUtils.SendConfigData(fileName, strPath);
                            break;

                        default:break;
                    }
                    break;
                case "4"://期初资料
                    switch (typeid)
                    {
                        case "8"://商品库存期初
                            // Opening product stock needs LIMIT_INI_GOODS_REPORTIN. The rest of
                            // the branch depends on which edition is running, read from
                            // AppUtilsClient.produceName.
                            if (!Limit.LIMIT_INI_GOODS_REPORTIN)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            IHashObject parms = new HashObject();
                            // In the A8 edition, the user first picks an stype in a modal
                            // AccountStypeInputAction, pre-filled with the user's own stypeid and
                            // sfullname. The Ok handler then opens the warehouse selector for that
                            // choice. Other editions skip the stype step and go straight to the
                            // selector. On both paths, durl points the selector at
                            // StockStartBase.gaml.
                            if (AppUtilsClient.produceName == "A8")
                            {
                                parms["stypeid"] = UserInfo.StypeID;
                                parms["sfullname"] = UserInfo.SFullName;
                                var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.AccountStypeInputAction));
                                action.PageParams = parms;
                                action.ExecuteModal();
                                action.Form.Ok += delegate(object obj, CancelEventArgs cancel)
                                {
                                    // SaveData returns the dialog's current values. Its stypeid is
                                    // forwarded to the selector under the key stypeids, and a8flag
                                    // true marks that this selector came from the A8 path.
                                    IHashObject ho = action.Form.SaveData();
                                    IHashObject hoInHashObject = new HashObject();
                                    hoInHashObject["durl"] = "~/Service/StockStartBase.gaml";
                                    hoInHashObject["stypeids"] = ho["stypeid"];
                                    hoInHashObject["a8flag"] = true;
                                    PageAction action2 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.KtypeSelectorForReportAction));
                                    new ActionFormEvent().doExecuteModal(action2, hoInHashObject, action2.Form);
                                    action2.PageParams["dr"] = "dr";
                                };
                            }
                            else
                            {
                                parms["durl"] = "~/Service/StockStartBase.gaml";
                                // Non-A8 path: the selector opens modally with only durl in its
                                // parameters. The dr entry is added to its PageParams after the
                                // doExecuteModal call.
                                var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.KtypeSelectorForReportAction));
                                new ActionFormEvent().doExecuteModal(action, parms, action.Form);
                               action.PageParams["dr"] = "dr";
                            }
                            break;

                        case "9":  //委托商品库存
                            if (!Limit.LIMIT_COMMISSION_STOCK_WT_START_REPORTIN)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            // Consignment opening stock needs two permissions: the import flag and
                            // the cost-price viewing flag. Without the cost-price flag, a separate
                            // message says opening data cannot be imported without cost viewing
                            // rights.
                            if (!Limit.LIMIT_CHECKCOSTPRICE)
                            {
                                MessageBox.Show("没有成本查看权限不允许导入期初数据");
                                return;
                            }

                            // Opens CommissionInitBaseAction in WT_INITIAL mode with its filters
                            // reset. Product and partner ids are 00000, the partner name is
                            // 全部往来单位, warehouse and text filters are blank, Zero is 0, searchMode
                            // is TreeSearch, and the stype is the user's own.
                            PageAction action3 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Commission.CommissionInitBaseAction));
                            action3.PageParams["type"] = (int)SaleBusinessTypeEx.WT_INITIAL;
                            action3.PageParams["PtypeID"] = "00000";
                            action3.PageParams["btypeid"] = "00000";
                            action3.PageParams["bFullName"] = "全部往来单位";
                            action3.PageParams["ktypeid"] = "";
                            action3.PageParams["userCode"] = "";
                            action3.PageParams["fullName"] = "";
                            action3.PageParams["entryCode"] = "";
                            action3.PageParams["Zero"] = 0;
                            action3.PageParams["searchMode"] = "TreeSearch";
                            action3.PageParams["stypeid"] = UserInfo.StypeID;
                            action3.PageParams["sfullname"] = UserInfo.SFullName;
                            action3.PageParams["dr"] = "dr";
                            action3.ExecuteMDI();
                            break;
                        case "10":
                            if (!Limit.LIMIT_INI_ZWINI_REPORTIN)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            // The accounting period page opens with only dr set; it takes no
                            // filters from this page.
                            PageAction accountingperiodaction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.AccountingPeriodAction));
                            accountingperiodaction.PageParams["dr"] = "dr";
                            accountingperiodaction.ExecuteMDI();
                            break;

                        case "36":
                            if (!Limit.LIMIT_WX_INI_GOODSSTOCKS_QUERY_REPORTIN)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            // The repair stock opening page opens with typeid 00000, showptypeinfo
                            // 0, a blank warehouse id and name, and dr.
                            PageAction ric = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Repair.WxStockInitBaseAction));
                            ric.PageParams["typeid"] = "00000";
                            ric.PageParams["showptypeinfo"] = 0;
                            ric.PageParams["ktypeid"] = "";
                            ric.PageParams["ktypename"] = "";
                            ric.PageParams["dr"] = "dr";
                            ric.ExecuteMDI();
                            break;

                        case "37":
                            if (!Limit.LIMIT_COMMISSION_STOCK_ST_START_REPORTIN)
                            {
                                TipMsg(fullname);
                                return;
                            }

                            // Case 37 sends the same parameter set as case 9, but with type
                            // ST_INITIAL and its own permission flag checked.
                            PageAction action4 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Commission.CommissionInitBaseAction));
                            action4.PageParams["type"] = (int)SaleBusinessTypeEx.ST_INITIAL;
                            action4.PageParams["PtypeID"] = "00000";
                            action4.PageParams["btypeid"] = "00000";
                            action4.PageParams["bFullName"] = "全部往来单位";
                            action4.PageParams["ktypeid"] = "";
                            action4.PageParams["userCode"] = "";
                            action4.PageParams["fullName"] = "";
                            action4.PageParams["entryCode"] = "";
                            action4.PageParams["Zero"] = 0;
                            action4.PageParams["searchMode"] = "TreeSearch";
                            action4.PageParams["stypeid"] = UserInfo.StypeID;
                            action4.PageParams["sfullname"] = UserInfo.SFullName;
                            action4.PageParams["dr"] = "dr";
                            action4.ExecuteMDI();
                            break;

                        default: break;
                    }
                    break;

                case "6":   //期初单据
                    switch (typeid)
                    {
                        // The opening-bill groups 6, 7 and 8 check LIMIT_INI_BILLS_IMPORT and open
                        // ordinary bill actions with isini "1". Without isini, the same bill
                        // actions open in their normal mode, as the price-management groups below
                        // do.
                        case "11":      //销售期初出库单
                            if (!Limit.LIMIT_INI_BILLS_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction saleouticbillaction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.SaleBillAction));
                            saleouticbillaction.PageParams["isini"] = "1";
                            saleouticbillaction.PageParams["dr"] = "dr";
                            saleouticbillaction.ExecuteMDI();
                            break;

                        case "12":      //销售期初退货单
                            if (!Limit.LIMIT_INI_BILLS_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction salebackicbillaction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.SaleBackBillAction));
                            salebackicbillaction.PageParams["isini"] = "1";
                            salebackicbillaction.PageParams["dr"] = "dr";
                            salebackicbillaction.ExecuteMDI();
                            break;

                        case "13":      //销售期初收款单
                            if (!Limit.LIMIT_INI_BILLS_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            // Case 13 opens WtGatherBillAction, the same action that case 33 opens
                            // with no parameters. Here it gets isini and dr.
                            PageAction gatherBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.WtGatherBillAction));
                            gatherBillForm.PageParams["isini"] = "1";
                            gatherBillForm.PageParams["dr"] = "dr";
                            gatherBillForm.ExecuteMDI();
                            break;

                        case "40":      //委托配送期初发出单
                            // The permission is checked only when SysData.IsInvoice is true; with
                            // invoicing off, the page opens whatever Limit holds. Cases 41, 42 and
                            // 43, and cases 44, 45, 47 and 48 further down, use the same condition
                            // with their own flags.
                            if (SysData.IsInvoice // 若使用发票功能
                                && !Limit.LIMIT_INI_BILLS_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction sendptypebillaction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.SendPtypeBillAction));
                            sendptypebillaction.PageParams["isini"] = "1";
                            sendptypebillaction.PageParams["dr"] = "dr";
                            sendptypebillaction.ExecuteMDI();
                            break;

                        case "41":      //委托配送期初返回单
                            if (SysData.IsInvoice // 若使用发票功能
                                && !Limit.LIMIT_INI_BILLS_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            // This action type comes from the SelneFen.Vch namespace, as do the
                            // ones in cases 18, 34 and 48. Most of the others come from
                            // CarpaClient.Vch.
                            PageAction sendbackbillaction = ObjectFactory.Create<PageAction>(typeof(SelneFen.Vch.SendBackBillAction));
                            sendbackbillaction.PageParams["isini"] = "1";
                            sendbackbillaction.PageParams["dr"] = "dr";
                            sendbackbillaction.ExecuteMDI();
                            break;
                        default: break;
                    }
                    break;
                case "7":
                    switch (typeid)
                    {
                        case "14"://采购期初入库单
                            if (!Limit.LIMIT_INI_BILLS_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction buyBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.BuyBillAction));
                            buyBillForm.PageParams["isini"] = "1";
                            buyBillForm.PageParams["dr"] = "dr";
                            buyBillForm.ExecuteMDI();
                            break;

                        case "15"://采购期初退货单
                            if (!Limit.LIMIT_INI_BILLS_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction buyBackBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.BuyBackBillAction));
                            buyBackBillForm.PageParams["isini"] = "1";
                            buyBackBillForm.PageParams["dr"] = "dr";
                            buyBackBillForm.ExecuteMDI();
                            break;

                        case "16"://采购期初付款单
                            if (!Limit.LIMIT_INI_BILLS_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction stGatherBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.StGatherBillAction));
                            // Of the opening bills, only the payment bill sets an extra type of
                            // "145". In case 35, the same StGatherBillAction opens with no
                            // PageParams at all.
                            stGatherBillForm.PageParams["type"] = "145";
                            stGatherBillForm.PageParams["isini"] = "1";
                            stGatherBillForm.PageParams["dr"] = "dr";
                            stGatherBillForm.ExecuteMDI();
                            break;

                        case "42":      //委托代销期初收货单
                            if (SysData.IsInvoice // 若使用发票功能
                                && !Limit.LIMIT_INI_BILLS_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction AppraisalInStockBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.AppraisalInStockBillAction));
                            AppraisalInStockBillForm.PageParams["isini"] = "1";
                            AppraisalInStockBillForm.PageParams["dr"] = "dr";
                            AppraisalInStockBillForm.ExecuteMDI();
                            break;

                        case "43":      //委托代销期初退货单
                            if (SysData.IsInvoice // 若使用发票功能
                                && !Limit.LIMIT_INI_BILLS_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction AppraisalBackImportAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.AppraisalBackBillAction));
                            AppraisalBackImportAction.PageParams["isini"] = "1";
                            AppraisalBackImportAction.PageParams["dr"] = "dr";
                            AppraisalBackImportAction.ExecuteMDI();
                            break;
                        default: break;
                    }
                    break;
                case "8":
                    switch (typeid)
                    {
                        case "17"://库存期初盘点单
                            if (!Limit.LIMIT_INI_BILLS_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            // The stock opening group covers six bill kinds (cases 17 to 22). All
                            // of them check the single flag LIMIT_INI_BILLS_IMPORT, so one
                            // permission governs every opening bill import in this group.
                            PageAction gatheraddbillform = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.GatherAddBillAction));
                            gatheraddbillform.PageParams["isini"] = "1";
                            gatheraddbillform.PageParams["dr"] = "dr";
                            gatheraddbillform.ExecuteMDI();
                            break;

                        case "18"://库存期初报损单
                            if (!Limit.LIMIT_INI_BILLS_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction gatherReduceBillForm = ObjectFactory.Create<PageAction>(typeof(SelneFen.Vch.GatherReduceBillAction));
                            gatherReduceBillForm.PageParams["isini"] = "1";
                            gatherReduceBillForm.PageParams["dr"] = "dr";
                            gatherReduceBillForm.ExecuteMDI();
                            break;

                        case "19" :
                            if (!Limit.LIMIT_INI_BILLS_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction payaddbillform = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.PayAddBillAction));
                            payaddbillform.PageParams["isini"] = "1";
                            payaddbillform.PageParams["dr"] = "dr";
                            payaddbillform.ExecuteMDI();
                            break;

                        case "20":
                            if (!Limit.LIMIT_INI_BILLS_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction payReduceBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.PayReduceBillAction));
                            payReduceBillForm.PageParams["isini"] = "1";
                            payReduceBillForm.PageParams["dr"] = "dr";
                            payReduceBillForm.ExecuteMDI();
                            break;

                        case "21"://预付款单期初
                            if (!Limit.LIMIT_INI_BILLS_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction preSettleBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.PreSettleBillAction));
                            preSettleBillForm.PageParams["isini"] = "1";
                            preSettleBillForm.PageParams["dr"] = "dr";
                            preSettleBillForm.ExecuteMDI();
                            break;

                        case "22"://预收款单期初
                            if (!Limit.LIMIT_INI_BILLS_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction PreSettlePayBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.PreSettlePayBillAction));
                            PreSettlePayBillForm.PageParams["isini"] = "1";
                            PreSettlePayBillForm.PageParams["dr"] = "dr";
                            PreSettlePayBillForm.ExecuteMDI();
                            break;
                        default: break;
                    }
                    break;
                case "9"://销售价格管理
                    switch (typeid)
                    {
                        case "23":      //销售价格管理
                            if (!Limit.LIMIT_PRICE_MANAGE_INFO_EXPORTIN)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            // Opens the price list sorted by usercode ascending, with
                            // zero-quantity rows shown, every text and category filter empty, and
                            // min and max set to -999999999 and 999999999.
                            PageAction pmpriceinfoaction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.PriceInfo.PmPriceInfoAction));
                            pmpriceinfoaction.PageParams["dr"] = "dr";
                            pmpriceinfoaction.PageParams["sortfield"] = "usercode";
                            pmpriceinfoaction.PageParams["sorttype"] = "asc";
                            pmpriceinfoaction.PageParams["showzeroqty"] = 1;
                            pmpriceinfoaction.PageParams["ptypeid"] = "";
                            pmpriceinfoaction.PageParams["usercode"] = "";
                            pmpriceinfoaction.PageParams["fullname"] = "";
                            pmpriceinfoaction.PageParams["entrycode"] = "";
                            pmpriceinfoaction.PageParams["standard"] = "";
                            pmpriceinfoaction.PageParams["type"] = "";
                            pmpriceinfoaction.PageParams["area"] = "";
                            pmpriceinfoaction.PageParams["unit"] = "";
                            pmpriceinfoaction.PageParams["min"] = -999999999;
                            pmpriceinfoaction.PageParams["max"] = 999999999;

                            pmpriceinfoaction.PageParams["othercon"] = "";
                            pmpriceinfoaction.PageParams["pcategoryid"] = "";
                            pmpriceinfoaction.ExecuteMDI();
                            break;
                        case "38":
                            if (!Limit.LIMIT_SALEREPORT_STYPEPRICEEXPORTIN)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            // Case 38 opens Stype_PmPriceInfoInputAction as a modal dialog through
                            // ActionFormEvent, passing resel "0" and dr, with this page's Form.
                            IHashObject iho = new HashObject();
                            iho["resel"] = "0";
                            iho["dr"] = "dr";
                            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.PriceInfo.Stype_PmPriceInfoInputAction)), iho, Form);
                            break;

                        case "24":  //销售商品报价
                            if (!Limit.LIMIT_SALE_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            // Cases 24 and 25 reuse the sale and sale-return bill actions from the
                            // opening group, but set only dr and not isini, so the bills open in
                            // their normal mode.
                            PageAction saleBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.SaleBillAction));
                            saleBillForm.PageParams["dr"] = "dr";
                            saleBillForm.ExecuteMDI();
                            break;

                        case "25"://销售退货报价
                            if (!Limit.LIMIT_SALE_BACK_EXPORTIN)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction saleBackBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.SaleBackBillAction));
                            saleBackBillForm.PageParams["dr"] = "dr";
                            saleBackBillForm.ExecuteMDI();
                            break;

                        case "32"://委托配送出库
                            if (!Limit.LIMIT_COMMISSION_SALE_SEND_INEXPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            // From here, cases 32 to 35 and 44 to 48 open their bill actions
                            // without setting any PageParams, not even dr.
                            PageAction sendBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.WtSendBillAction));
                            sendBillForm.ExecuteMDI();
                            break;

                        case "33"://委托销售收款
                            if (!Limit.LIMIT_COMMISSION_SALE_GATHERING_INEXPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction wtGatherBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.WtGatherBillAction));
                            wtGatherBillForm.ExecuteMDI();
                            break;

                        case "44"://委托配送调出单
                            // Like the opening consignment bills, this case checks its permission
                            // only when SysData.IsInvoice is true. Case 48 uses the same form with
                            // its own flag.
                            if (SysData.IsInvoice // 若使用发票功能
                                && !Limit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_INEXPORT) 
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction sendptypebillaction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.SendPtypeBillAction));
                            sendptypebillaction.ExecuteMDI();
                            break;

                        case "48"://委托配送调入单
                            if (SysData.IsInvoice // 若使用发票功能
                                && !Limit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_INEXPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction sendbackbillaction = ObjectFactory.Create<PageAction>(typeof(SelneFen.Vch.SendBackBillAction));
                            sendbackbillaction.ExecuteMDI();
                            break;

                        default: break;
                    }
                    break;
                case "10"://进价价格管理

                    switch (typeid)
                    {
                        case "26":  //采购商品报价
                            if (!Limit.LIMIT_BUY_VCHTYPE_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            // Cases 26 and 27 mirror cases 24 and 25 for purchase bills: the plain
                            // bill action with dr only, each behind its own import flag.
                            PageAction buyBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.BuyBillAction));
                            buyBillForm.PageParams["dr"] = "dr";
                            buyBillForm.ExecuteMDI();
                            break;

                        case "27"://采购退货报价
                            if (!Limit.LIMIT_BUY_BACK_EXPORTIN)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction buyBackBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.BuyBackBillAction));
                            buyBackBillForm.PageParams["dr"] = "dr";
                            buyBackBillForm.ExecuteMDI();
                            break;

                        case "34":  //委托代销入库
                            if (!Limit.LIMIT_COMMISSION_BUY_SEND_INEXPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction stSendBillForm = ObjectFactory.Create<PageAction>(typeof(SelneFen.Vch.StSendBillAction));
                            stSendBillForm.ExecuteMDI();
                            break;

                        case "35"://委托代销付款单
                            if (!Limit.LIMIT_COMMISSION_BUY_GATHERING_INEXPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction stGatherBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.StGatherBillAction));
                            stGatherBillForm.ExecuteMDI();
                            break;

                        case "45"://委托代销收货单
                            if (SysData.IsInvoice // 若使用发票功能
                                && !Limit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_INEXPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction AppraisalInStockBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.AppraisalInStockBillAction));
                            AppraisalInStockBillForm.ExecuteMDI();
                            break;

                        case "47"://委托代销退货单
                            if (SysData.IsInvoice // 若使用发票功能
                                && !Limit.LIMIT_BUYBILL_TEMPESBACKBILL_INEXPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction AppraisalBackBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.AppraisalBackBillAction));
                            AppraisalBackBillForm.ExecuteMDI();
                            break;

                        default: break;
                    }
                    break;

                case "11"://调拨单
                    switch (typeid)
                    {
                        case "28":
                            if (!Limit.LIMIT_ALLOT_IMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            // Each stock document type in this group has its own Limit flag. The
                            // allot and price-allot bills get dr only.
                            PageAction allotBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.AllotBillAction));
                            allotBillForm.PageParams["dr"] = "dr";
                            allotBillForm.ExecuteMDI();
                            break;

                        case "29":
                            if (!Limit.LIMIT_PRICE_ALLOT_INEXPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            PageAction allotPriceInOutBillForm = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.AllotPriceBillAction));
                            allotPriceInOutBillForm.PageParams["dr"] = "dr";
                            allotPriceInOutBillForm.ExecuteMDI();
                            break;
                        case "30":
                            if (!Limit.LIMIT_STOCKCHECK_EXPORTIN)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            // The stock check bill gets only an empty ktypeid and no dr entry,
                            // unlike the neighbouring cases.
                            PageAction docheckstockbillform = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.DoStockCheckBillAction));
                            docheckstockbillform.PageParams["ktypeid"] = "";
                            docheckstockbillform.ExecuteMDI();
                            break;
                        case "46"://库存预警
                            if (!Limit.LIMIT_STOCKALERM_BATCHIMPORT)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            // The stock alarm settings page opens with dr and empty fullname and
                            // usercode filters.
                            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.StockAlermSetAction));
                            action.PageParams["dr"] = "dr";
                            action.PageParams["fullname"] = "";
                            action.PageParams["usercode"] = "";
                            action.ExecuteMDI();
                            break;

                        default: break;
                    }
                    break;
                case "12":  //费用单据
                    switch(typeid)
                    {
                        case "49":
                            if (!Limit.LIMIT_EXPENSE)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            // The expense bills need no parameters, so each is created and opened
                            // as an MDI page in a single expression.
                            ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.ExpenseBillAction)).ExecuteMDI();
                            break;
                        case "50":
                            if (!Limit.LIMIT_CASH_EXPENSE)
                            {
                                TipMsg(fullname);
                                return;
                            }
                            ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.CashExpenseBillAction)).ExecuteMDI();
                            break;
                        default:break;
                    }
                    break;
                default:break;
            }
        }
        #region Constructors

        /// <summary>
        /// Two constructors. One passes an existing DataImportForm to the base. The other has an
        /// empty body and relies on the base's parameterless constructor.
        /// </summary>
        public DataImportAction(DataImportForm form) : base(form) { }

        public DataImportAction() { }

        #endregion

        /// <summary>
        /// Builds the form by reading ImportOCX/DataImport.gaml. The returned DataImportForm
        /// supplies the tree1 and grid controls this class sizes, refreshes and reads from.
        /// </summary>
        protected override DataImportForm CreateForm()
        {
            return GamlReader.LoadForm<DataImportForm>("ImportOCX/DataImport.gaml");
        }
    }
}
