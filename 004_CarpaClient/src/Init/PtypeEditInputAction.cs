/*
 * Drives a grid page for entering opening stock, one product per row, for the warehouse held in
 * the page parameters. A product picked in the code or name column is checked and placed on its
 * row, or on the row that already holds it. A follow-up dialog then opens after the current event
 * has been handled: a quantity and amount dialog when the cost mode is "0", a batch dialog
 * otherwise, each with storage-location or bin variants depending on system settings. Each dialog
 * writes its results back into the row through ModifyRowData. Saving and switching warehouse pass
 * every product row to WriteDataWithSN, which sends only rows whose cost mode is outside 1 to 3.
 * The fields szKRecno, szPRecno, lMode and cMychar carry state between the setup, detail and write
 * steps.
 */
using CarpaServer.Init.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaClient.Other;
using CarpaClient.Tc;
using GraspControls;
using GraspControls.Tc;
using CarpaClient.Report;
using CarpaServer.Base.Proxy;
using System.ComponentModel;
using System.Windows.Threading;
using CarpaClient.Tc;
using CarpaClient.Vch;

namespace CarpaClient.Init
{
    public class PtypeEditInputAction : PageAction<PtypeEditInputForm, PtypeEditInputServiceProxy>
    {
        public PtypeEditInputAction(PtypeEditInputForm form)
            : base(form)
        {
        }

        public PtypeEditInputAction()
        {
        }

        /// <summary>
        /// Loads the page layout from its gaml definition. The layout must define the pusercode and
        /// pfullname columns as selector columns, because InitOther looks them up by name and casts
        /// them.
        /// </summary>
        protected override PtypeEditInputForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeEditInputForm>("Init/PtypeEditInput.gaml");
        }

        /// <summary>
        /// base.Initialize runs before the grid is touched. Reordering is switched off and deletion
        /// is cancelled so row positions stay stable. That matters because TcSearchPtype and
        /// ChangeData capture a row index that their dialog callbacks use later to write back into
        /// the same row.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Form.MainGrid.AllowReorder = false;
            IniForm();
            InitOther();
            this.Form.MainGrid.SelectedRowDeleting += MainGrid_SelectedRowDeleting;
        }

        /// <summary>
        /// Cancels every delete request from the grid, so a row is never removed this way. A row is
        /// emptied instead by DoSelectionBeforeChanged, or the whole grid is reset by KtypeTC.
        /// </summary>
        void MainGrid_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            e.Cancel = true; 
        }

        /// <summary>
        /// Before a code or name cell is edited, records the previously selected row and its
        /// product id, code and name in fields, so MainGrid_Change can put them back if the edit
        /// leaves either one blank. Nothing is recorded when there was no previous row (-1). If
        /// that row has no product, sOldPCode and sOldPName keep their values from an earlier edit.
        /// Exceptions while reading the row are swallowed and leave whatever was stored before.
        /// </summary>
        private void MainGrid_CellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            if (e.Column.DataField == "pusercode" || e.Column.DataField == "pfullname")
            {
                oldRowIndex = this.Form.MainGrid.OldSelectedRowIndex;
                if (oldRowIndex == -1)
                {
                    return;
                }
                try
                {
                    OldRowData = Form.MainGrid.DataSource[oldRowIndex] as IHashObject;
                    sOldPID = OldRowData.GetValue<string>("ptypeid", string.Empty);
                    if (sOldPID == string.Empty)
                    {
                        return;
                    }
                    sOldPCode = OldRowData.GetValue<string>("pusercode", string.Empty);
                    sOldPName = OldRowData.GetValue<string>("pfullname", string.Empty);
                }
                catch (Exception)
                {
                    //不处理
                }
            }
        }

        /// <summary>
        /// Restores code and name on the previously selected row when it has a product but its code
        /// or name became empty. The restore writes the stored OldRowData object back at
        /// oldRowIndex with sOldPCode and sOldPName, so it depends on MainGrid_CellBeginEdit having
        /// run for that row first. Example: row 3 holds a product with code A01; the user clears
        /// the code and moves on, so row 3 is rewritten with A01 and the stored name.
        /// </summary>
        private void MainGrid_Change(object sender, EventArgs e)
        {
            oldRowIndex = this.Form.MainGrid.OldSelectedRowIndex;
            if (oldRowIndex == -1)
            {
                return;
            }
            try
            {
                IHashObject rowData = this.Form.MainGrid.GetRowData(oldRowIndex);

                string OldPID = rowData.GetValue<string>("ptypeid", string.Empty);
                if (OldPID == string.Empty)
                {
                    return;
                }
                string sPCode = rowData.GetValue<string>("pusercode", string.Empty);
                string sPName = rowData.GetValue<string>("pfullname", string.Empty);

                if (sPCode == string.Empty || sPName == string.Empty)
                {
                    OldRowData["pusercode"] = sOldPCode;
                    OldRowData["pfullname"] = sOldPName;
                    this.Form.MainGrid.ModifyRowData(oldRowIndex, OldRowData, true);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Resets page-level state and fills the grid with DefaultRowCount blank rows. cMychar is
        /// set to 'P', which WriteDataWithSN requires before it writes anything. szKRecno takes the
        /// warehouse id from the page parameters. Every blank row has ptypeid set to an empty
        /// string, so the save loops and IsNullGrid skip it.
        /// </summary>
        internal void IniForm()
        {
            cMychar = 'P';
            szKRecno = this.Form.PageParams["ktypeid"].ToString();
            IList list = new ArrayList();
            for (int i = 0; i < this.Form.MainGrid.DefaultRowCount; i++)
            {
                IHashObject rowData = new HashObject();
                rowData["ptypeid"] = "";
                rowData["pusercode"] = "";
                rowData["pfullname"] = "";
                rowData["produte"] = "";
                rowData["costmode"] = "";
                rowData["iniqty"] = "";
                rowData["total"] = "";
                rowData["totalqty"] = "0";
                list.Add(rowData);
            }
            this.Form.MainGrid.DataSource = list;
        }

        /// <summary>
        /// Wires the code column and the name column to the same two handlers. A pick from the
        /// selector list goes to ATcSelectorSelected, Enter in the selector goes to TcSearch, and
        /// both end in TcSearchPtype. The name column is taken out of the tab order.
        /// </summary>
        protected void InitOther()
        {
            GraspXWSelectorColumn codeColumn = this.Form.MainGrid.Columns["pusercode"] as GraspXWSelectorColumn;
            GraspXWSelectorColumn nameColumn = this.Form.MainGrid.Columns["pfullname"] as GraspXWSelectorColumn;
            nameColumn.IsTabStop = false;
            GraspXWSelectorColumn[] columns = new GraspXWSelectorColumn[] { codeColumn, nameColumn };
            foreach (GraspXWSelectorColumn column in columns)
            {
                column.SelectorSelected += ATcSelectorSelected;
                GraspSelector selector = (GraspSelector)column.Selector;
                selector.AfterEnterPress += TcSearch;
            }
        }

        /// <summary>
        /// Handles a product found by pressing Enter. Its cost mode is looked up from the product
        /// id and stored as an int under costmode. The data is then passed through
        /// SelectorUtils.ConverData with prefix "p" and handed to TcSearchPtype.
        /// </summary>
        void TcSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            data["costmode"] = Convert.ToInt32(AppUtilsClient.GetCostModel(data.GetValue<string>("ptypeid",string.Empty)));
            TcSearchPtype(SelectorUtils.ConverData(data, "p"));
        }

        /// <summary>
        /// Handles a product picked from the selector list. Only the first returned row is used, so
        /// a multi-row pick loads one product. FocusNext is set to false so focus stays put; the
        /// queued callback in TcSearchPtype selects the row and focuses the total column itself.
        /// </summary>
        void ATcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            TcBasePageAction action = (TcBasePageAction)e.Form.Action;
            IHashObjectList rows = action.ReturnRowDataList;
            IHashObject data = rows[0];
            TcSearchPtype(data);
            e.FocusNext = false;
        }

        /// <summary>
        /// Places a chosen product on the grid and opens the follow-up entry dialog for it. Two row
        /// indexes are involved: selectRowIndex is the row being edited, and rowIndex is the other
        /// row already holding the same product if GetRowIndexById finds one, otherwise the edited
        /// row. The row is written at once with the starting quantity and amount.
        /// Dispatcher.BeginInvoke then queues selection, focus and the dialog so they run after the
        /// current selector event is handled. Dialog results go back to rowIndex from their Ok or
        /// Closed handlers.
        /// </summary>
        void TcSearchPtype(IHashObject data)
        {
            // Captured before any dialog opens, so the rejection paths below can restore this
            // selection and the later callbacks target the intended row.
            int selectRowIndex = this.Form.MainGrid.SelectedRowIndex;
            string KtypeID = this.Form.PageParams["ktypeid"].ToString();
            string pTypeID = data.GetValue<string>("ptypeid").ToString();
            string usercode = data.GetValue<string>("pusercode").ToString();
            string fullname = data.GetValue<string>("pfullname").ToString();
            string iCostMode = data.GetValue<string>("costmode","0").ToString();
            // Area and cost-mode name are read from the cached product data for this id, not from
            // the selector data.
            string areastr = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", pTypeID, "area").ToString();
            string costmodestr = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", pTypeID, "costmodename").ToString();
            string iKwMancode = data.GetValue<string>("pgmancode", string.Empty).ToString();
            string iSnMancode = data.GetValue<string>("snmancode", string.Empty).ToString();
            string iKwTymancode = data.GetValue<string>("kwmancode",string.Empty).ToString();
            
            string szkwstr = string.Empty;
            if(this.Form.MainGrid.SelectedRowData !=null && this.Form.MainGrid.SelectedRowData.GetValue<string>("ptypeid", string.Empty) == pTypeID)
            {
                szkwstr = this.Form.MainGrid.SelectedRowData.GetValue<string>("szkwstr", string.Empty);
            }
            // Bin details already held on the row for the same product are reused. The server is
            // asked only when the row has none for it yet.
            if (string.IsNullOrEmpty(szkwstr))
            {
                szkwstr = Service.GetKWStr(pTypeID, KtypeID, "IniGoodsStocks b");
            }
            // Zero when the data carries no goodsorderid. The value is passed unchanged to the
            // dialogs, and their callbacks store it on the row.
            int goodsorderid = data.GetValue<int>("goodsorderid",0);

            // Products whose pgmancode is "1" or "2", or whose snmancode is "1", are refused with
            // a message. The row is left unchanged, and the callback given to the message box
            // resets the selection to selectRowIndex. The bin flag passed on later comes from
            // kwmancode, read separately into iKwTymancode.
            if (iKwMancode == "1" || iKwMancode == "2")
            {
                string MsgConfirm = "不能选择明细码或大码进细码出商品！";
                GraspMessageBox.Show(MsgConfirm, () => { this.Form.MainGrid.SelectedRowIndex = selectRowIndex; });
                return;
            }
            if (iSnMancode == "1")
            {
                string MsgConfirm = "不能选择严格序列号商品！";
                GraspMessageBox.Show(MsgConfirm, () => { this.Form.MainGrid.SelectedRowIndex = selectRowIndex; });
                return;
            }

            // sOldPID now names the accepted product; it is the same field MainGrid_CellBeginEdit
            // fills.
            sOldPID = pTypeID;
            IHashObject objInput = new HashObject();
            objInput["costmode"] = iCostMode;
            objInput["ktypeid"] = KtypeID;
            objInput["kwtypeid"] = string.Empty;

            // Looks for another row with this product, skipping the edited row. When none exists
            // (-1), the starting quantity and amount come from the server under "@dqty" and
            // "@dtotal". Otherwise the existing row's iniqty and total are reused and that row
            // receives the product. Example: row 2 holds product X and the user picks X on row 5;
            // foundIndex is 2, so rowIndex is 2 and row 2's values become the dialog's starting
            // values.
            int foundIndex = GetRowIndexById(pTypeID, selectRowIndex);
            int rowIndex = foundIndex == -1 ? selectRowIndex : foundIndex;
            if (foundIndex == -1)//原来数据中没有，默认值
            {
                IHashObject list = Service.GetInitQtyTotal(pTypeID, KtypeID);
                objInput["dQtyBak"] = list.GetValue<decimal>("@dqty");
                objInput["dTotalBak"] = list.GetValue<decimal>("@dtotal");
            }
            else//如果原来数据中有，添加
            {
                // In this branch the edited row is only rewritten with its own current data; the
                // product itself goes onto the existing row at rowIndex.
                IHashObject initRowData = this.Form.MainGrid.SelectedRowData;
                this.Form.MainGrid.ModifyRowData(selectRowIndex, initRowData, true);

                IHashObject rowData = this.Form.MainGrid.GetRowData(rowIndex);
                objInput["dQtyBak"] = rowData["iniqty"];
                objInput["dTotalBak"] = rowData["total"];
            }
            // rowData2 is the object every callback below updates and rewrites at rowIndex. iniqty
            // and total are set from the starting values as doubles, and totalqty starts at "0".
            IHashObject rowData2 = new HashObject();
            rowData2["ptypeid"] = pTypeID;
            rowData2["pusercode"] = usercode;
            rowData2["pfullname"] = fullname;
            rowData2["area"] = areastr;
            rowData2["costmodename"] = costmodestr;
            rowData2["costmode"] = iCostMode;
            rowData2["iniqty"] = objInput.GetValue<double>("dQtyBak");
            rowData2["total"] = objInput.GetValue<double>("dTotalBak");
            rowData2["totalqty"] = "0";
            // The form's dispatcher is taken here so the selection, focus and dialogs below run as
            // queued work after this handler returns.
            Dispatcher dispatcher = this.Form.Dispatcher;

            // These keys are the inputs handed to the quantity dialogs. Their Ok handlers read
            // tempptypeid back as the row's ptypeid, and szkwstr and goodsorderid are carried
            // through to the row.
            if (iCostMode == "0")//0 加权平均法
            {
                objInput["tempptypeid"] = pTypeID;
                objInput["CFlag"] = 1;
                objInput["lMode"] = Convert.ToInt32(iCostMode);
                objInput["pgmancode"] = 0;
                objInput["mxm"] = string.Empty;
                objInput["dholqty"] = string.Empty;
                objInput["dholInqty"] = string.Empty;
                objInput["SnDetail"] = string.Empty;
                objInput["SnDemo"] = string.Empty;
                objInput["snmancode"] = 0;
                objInput["ptypetype"] = 0;
                objInput["kwmancode"] = iKwTymancode;
                objInput["szkwstr"] = szkwstr;
                objInput["goodsorderid"] = goodsorderid;
                // The row shows the product and starting values before any dialog opens, so
                // cancelling the dialog leaves these values on the row.
                this.Form.MainGrid.ModifyRowData(rowIndex, rowData2, true);
                dispatcher.BeginInvoke(delegate 
                {
                    this.Form.MainGrid.SetSelectedRowIndex(rowIndex, false);
                    this.Form.MainGrid.FocusSelectedRowColumn("total");
                    // Bin-managed products on TraDevVersion 4 go to the bin-detail dialog. When
                    // storage locations are in use for this warehouse, a location is picked first
                    // and ShowKwDetail runs only from that picker's Ok handler. writeState becomes
                    // "R" and IsKtypeUseSL is added when the pick returns an empty sltypeid.
                    if (SysData.TraDevVersion == 4 && ClientBillUtils.IsKwManCode(pTypeID))
                    {
                        int temp = Convert.ToInt32(AppUtilsClient.GetCostModel(pTypeID));
                        string writestate = "IS";
                        IHashObject objParam = new HashObject();
                        objParam["goodsorderid"] = goodsorderid;
                        objParam["ptypeid"] = pTypeID;
                        objParam["ktypeid"] = PageParams.GetValue("ktypeid", string.Empty);
                        objParam["cmode"] = writestate;
                        objParam["szkwstr"] = szkwstr;
                        objParam["writeState"] = "W";
                        if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(PageParams.GetValue<string>("ktypeid")))
                        {
                            TcBasePageAction actionTC = new TcBasePageAction();
                            GraspXWSelectorEdit xw = new GraspXWSelectorEdit();
                            xw.TypeName = "sltype";
                            SelectorMode slMode = GraspSelectorManager.FindSelector("ktype", "ktypeselectall").Clone();
                            slMode.Units.Add(SelectorUnit.SL);
                            slMode.Units.Remove(SelectorUnit.Stop);//为了可选择停用得sl商品得链表
                            slMode.KtypeId = PageParams.GetValue<string>("ktypeid", string.Empty);
                            xw.Mode = slMode;
                            actionTC.Form.Tag = xw;
                            actionTC.PageParams["basetype"] = "sl";
                            actionTC.Form.Ok += delegate
                            {
                                IHashObjectList rows = actionTC.ReturnRowDataList;
                                this.PageParams["sltypeid"] = rows[0].GetValue<string>("sltypeid").ToString();
                                objParam["sltypeid"] = this.PageParams.GetValue<string>("sltypeid", string.Empty);
                                if (this.PageParams.GetValue<string>("sltypeid", string.Empty) == string.Empty)
                                {
                                    objParam["writeState"] = "R";
                                    objParam["IsKtypeUseSL"] = AppUtilsClient.IsKtypeUseSL(this.PageParams.GetValue<string>("ktypeid", string.Empty));
                                }
                                ShowKwDetail(goodsorderid, rowIndex,rowData2,objParam);
                            };
                            actionTC.ExecuteModal();
                        }
                        else
                        {
                            ShowKwDetail(goodsorderid, rowIndex,rowData2,objParam);
                        }
                    }
                    else
                    {
                        // Other cost-mode "0" products get the quantity dialog, using its
                        // storage-location form when the warehouse uses locations. Both forms
                        // receive objInput itself as PageParams. Their Ok handlers copy dQtyBak,
                        // dTotalBak, tempptypeid, szkwstr and goodsorderid into rowData2. Only the
                        // storage-location form keeps sldetails, which later steers
                        // WriteDataWithSN to the storage-location save.
                        if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(this.PageParams.GetValue<string>("ktypeid", string.Empty))) 
                        {
                            ModifyinitQtySLAction actionSL = new ModifyinitQtySLAction();
                            actionSL.PageParams = objInput;
                            actionSL.PageParams["ptypeid"] = pTypeID;
                            actionSL.ExecuteModal();
                            actionSL.Form.Ok += delegate
                            {
                                rowData2["iniqty"] = actionSL.PageParams["dQtyBak"];
                                rowData2["total"] = actionSL.PageParams["dTotalBak"];
                                rowData2["ptypeid"] = actionSL.PageParams["tempptypeid"];
                                rowData2["szkwstr"] = actionSL.PageParams["szkwstr"];
                                rowData2["goodsorderid"] = actionSL.PageParams["goodsorderid"];
                                rowData2["sldetails"] = actionSL.PageParams.GetValue<IList>("sldetails",null);
                                this.Form.MainGrid.ModifyRowData(rowIndex, rowData2, true);
                            };
                        }
                        else
                        {
                            ModifyInitQtyAction action2 = new ModifyInitQtyAction();
                            action2.PageParams = objInput;
                            action2.ExecuteModal();
                            action2.Form.Ok += delegate
                            {
                                rowData2["iniqty"] = action2.PageParams["dQtyBak"];
                                rowData2["total"] = action2.PageParams["dTotalBak"];
                                rowData2["ptypeid"] = action2.PageParams["tempptypeid"];
                                rowData2["szkwstr"] = action2.PageParams["szkwstr"];
                                rowData2["goodsorderid"] = action2.PageParams["goodsorderid"];
                                rowData2["sldetails"] = null;
                                this.Form.MainGrid.ModifyRowData(rowIndex, rowData2, true);
                            };
                        }
                    }
                });
                // Runs before the queued dialog work, because BeginInvoke only queues it.
                // AppendRowData is called only for a product new to the grid placed at index 16 or
                // higher. For example, index 16 qualifies, while index 15 or a row found by
                // GetRowIndexById does not.
                if (rowIndex >= 16 && foundIndex == -1)
                {
                    this.Form.MainGrid.AppendRowData(null, true);
                }
            }
            else
            {
                // Other cost modes go to the batch dialogs. cmode is "W" while the iniover setting
                // is "0" and "R" otherwise. szrightmodify is two characters from the Browse and
                // ChgPrice limits on 362; for example, Browse allowed and ChgPrice denied gives
                // "10".
                objInput["ptypeid"] = pTypeID;
                objInput["btypeid"] = string.Empty;
                objInput["lmode"] = Convert.ToInt32(iCostMode);
                objInput["cmode"] = SysData.GetSysData("iniover").ToString() == "0" ? "W" : "R";
                objInput["clib"] = "I";
                string sRight = string.Empty;
                sRight += LimitUtils.Limit(362, OperatorLimit.Browse) ? "1" : "0"; //当没有修改或查看商品信息权限时，该值为1或0
                sRight += LimitUtils.Limit(362, OperatorLimit.ChgPrice) ? "1" : "0"; //当没有修改或查看“单价”与“金额”权限时，该值为1或0
                objInput["szrightmodify"] = sRight;
                objInput["fcflag"] = 1; //辅助方式 0 手工修改辅助属性方式   1 表示输入期初，会计辅助属性行号用ctypeid字段保存。

                // As in the cost-mode "0" branch, the row is written first and the dialog is
                // queued. The location picker here also carries the product id in its selector
                // parameters. Its Ok handler stores sltypeid on both the page parameters and
                // objInput before BatchDetailsShow runs.
                this.Form.MainGrid.ModifyRowData(rowIndex, rowData2, true);
                dispatcher.BeginInvoke(delegate 
                {
                    this.Form.MainGrid.SetSelectedRowIndex(rowIndex, false);
                    this.Form.MainGrid.FocusSelectedRowColumn("total");
                    if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(this.PageParams.GetValue<string>("ktypeid"))) 
                    {
                        TcBasePageAction actionTC = new TcBasePageAction();
                        GraspXWSelectorEdit xw = new GraspXWSelectorEdit();
                        xw.TypeName = "sltype";
                        SelectorMode slMode = GraspSelectorManager.FindSelector("ktype", "ktypeselectall").Clone();
                        slMode.Units.Add(SelectorUnit.SL);
                        slMode.KtypeId = PageParams.GetValue<string>("ktypeid", string.Empty);
                        slMode.Param["ptypeid"] = pTypeID;
                        xw.Mode = slMode;
                        actionTC.Form.Tag = xw;
                        actionTC.PageParams["basetype"] = "sl";
                        actionTC.Form.Ok += delegate
                        {
                            IHashObjectList rows = actionTC.ReturnRowDataList;
                            this.PageParams["sltypeid"] = rows[0].GetValue<string>("sltypeid").ToString();
                            objInput["sltypeid"] = this.PageParams.GetValue<string>("sltypeid", string.Empty);
                            
                            BatchDetailsShow(pTypeID, objInput, rowIndex, rowData2);
                        };
                        actionTC.ExecuteModal();
                    }
                    else
                    {
                        BatchDetailsShow(pTypeID, objInput, rowIndex, rowData2);
                    }
                });
                if (rowIndex >= 16 && foundIndex == -1)
                {
                    this.Form.MainGrid.AppendRowData(null, true);
                }
            }
        }

        /// <summary>
        /// Opens the batch dialog for a product placed by TcSearchPtype and writes its totals into
        /// rowData at rowIndex. Bin-managed products on TraDevVersion 4 get the bin variant, which
        /// receives objInput through CopyTo and is read from its Closed handler. Because allQty and
        /// allTotal default to 0 there, a close without them zeroes the row's quantity and amount.
        /// The other variant shares objInput as PageParams and, on Ok, also takes the ptypeid it
        /// returns.
        /// </summary>
        private void BatchDetailsShow(string pTypeID,IHashObject objInput, int rowIndex, IHashObject rowData)
        {
            if (SysData.TraDevVersion == 4 && ClientBillUtils.IsKwManCode(pTypeID))
            {
                CheckGoodsBatchKWAction GoodsBatchKWAction = new CheckGoodsBatchKWAction();
                objInput.CopyTo(GoodsBatchKWAction.PageParams);
                GoodsBatchKWAction.Form.Closed += delegate
                {
                    rowData["iniqty"] = GoodsBatchKWAction.PageParams.GetValue<decimal>("allQty", 0);
                    rowData["total"] = GoodsBatchKWAction.PageParams.GetValue<decimal>("allTotal", 0);
                    rowData["totalqty"] = "0";
                    this.Form.MainGrid.ModifyRowData(rowIndex, rowData, true);
                };
                GoodsBatchKWAction.ExecuteModal();
            }
            else
            {
                CheckGoodsBatchAction action3 = new CheckGoodsBatchAction();
                action3.PageParams = objInput;
                action3.ExecuteModal();
                action3.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object sender3, CancelEventArgs e3)
                {
                    rowData["iniqty"] = action3.PageParams.GetValue<decimal>("allQty", 0);
                    rowData["total"] = action3.PageParams.GetValue<decimal>("allTotal", 0);
                    rowData["ptypeid"] = action3.PageParams.GetValue<string>("ptypeid", string.Empty);
                    this.Form.MainGrid.ModifyRowData(rowIndex, rowData, true);
                });
            }
        }

        /// <summary>
        /// Opens the bin-detail dialog with objParam passed in through CopyTo. On Ok it writes the
        /// returned quantity, amount and bin string into rowData at rowIndex, together with the
        /// caller's goodsorderid. The szkwstr stored here is what TcSearchPtype reuses for the same
        /// product and what WriteDataWithSN sends.
        /// </summary>
        private void ShowKwDetail(int goodsorderid, int rowIndex, IHashObject rowData, IHashObject objParam)
        {
            //调用库位明细
            KwTypeDetailAction actionKw = new KwTypeDetailAction();
            

            objParam.CopyTo(actionKw.PageParams);

            actionKw.Form.Ok += delegate
            {
                rowData["iniqty"] = actionKw.ReturnQty;
                rowData["total"] = actionKw.ReturnTotal;
                rowData["szkwstr"] = actionKw.ReturnKwIDQtys;
                rowData["goodsorderid"] = goodsorderid;
                this.Form.MainGrid.ModifyRowData(rowIndex, rowData, true);
            };
            actionKw.ExecuteModal();
        }

        /// <summary>
        /// Runs before the grid selection moves. A row that has entries but lacks a code or a name
        /// is cleared, so half-filled rows do not remain. A missing selection or a row with no
        /// entries is left alone.
        /// </summary>
        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            IHashObject rowData = this.Form.MainGrid.SelectedRowData;
            if (rowData==null || rowData.Count == 0)
            {
                return;
            }
            string code = rowData.GetValue<string>("pusercode");
            string name = rowData.GetValue<string>("pfullname");
            if (string.IsNullOrEmpty(code) || string.IsNullOrEmpty(name))
            {
                this.Form.MainGrid.ClearSelectedRowData();
            }
        }

        /// <summary>
        /// Reopens the entry dialog for the selected row, but only when the row already holds a
        /// product; empty rows are ignored.
        /// </summary>
        internal void DoChangeData(object sender, EventArgs e)
        {
            IHashObject rowData = this.Form.MainGrid.SelectedRowData;
            if (rowData == null)
            {
                return;
            }
            if (rowData.GetValue<string>("ptypeid", string.Empty) == string.Empty)
            {
                return;
            }
            ChangeData(rowData);
        }

        /// <summary>
        /// Follows the same flow as TcSearchPtype for a product already on the row. The starting
        /// quantity and amount come from the row's own iniqty and total, with no server call and no
        /// duplicate search. Every callback writes back to the row index captured here. For cost
        /// mode "0", the bin flag is read from cached product data (cakwmancode, default 0), and
        /// the row's existing szkwstr and goodsorderid go into the dialog input.
        /// </summary>
        private void ChangeData(IHashObject rowData)
        {
            string sCostMode = rowData.GetValue<string>("costmode");
            
            IHashObject objInput = new HashObject();
            int rowIndex = this.Form.MainGrid.SelectedRowIndex;
            objInput["costmode"] = sCostMode;
            objInput["ktypeid"] = this.PageParams.GetValue<string>("ktypeid");
            objInput["dQtyBak"] = rowData.GetValue<decimal>("iniqty");
            objInput["dTotalBak"] = rowData.GetValue<decimal>("total");
            if (sCostMode == "0")//0 加权平均法
            {
                string ptypeid = rowData.GetValue<string>("ptypeid");
                int kwmancode = AppUtilsClient.GetbaseInfoCach("ptype", ptypeid).GetValue<int>("cakwmancode", 0);
                string szkwstr = rowData.GetValue<string>("szkwstr", string.Empty).ToString();
                int goodsorderid = rowData.GetValue<int>("goodsorderid", 0);

                objInput["tempptypeid"] = ptypeid;
                objInput["CFlag"] = 1;
                objInput["lMode"] = Convert.ToInt32(sCostMode);
                objInput["pgmancode"] = 0;
                objInput["mxm"] = string.Empty;
                objInput["dholqty"] = string.Empty;
                objInput["dholInqty"] = string.Empty;
                objInput["SnDetail"] = string.Empty;
                objInput["SnDemo"] = string.Empty;
                objInput["snManCode"] = 0;
                objInput["ptypetype"] = 0;
                objInput["kwmancode"] = kwmancode;
                objInput["szkwstr"] = szkwstr;
                objInput["goodsorderid"] = goodsorderid;
                this.Form.MainGrid.ModifyRowData(rowIndex, rowData, true);
                this.Form.Dispatcher.BeginInvoke(delegate 
                {
                    this.Form.MainGrid.SetSelectedRowIndex(rowIndex, false);
                    this.Form.MainGrid.FocusSelectedRowColumn("total");
                    // The storage-location quantity dialog is used only for products that are not
                    // bin-managed, and it receives hasdata true and the row's sldetails.
                    // Bin-managed products, and warehouses without locations, get the plain
                    // quantity dialog. Its Ok handler sets sldetails to null, so WriteDataWithSN
                    // takes the ordinary save.
                    if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(this.PageParams.GetValue<string>("ktypeid", string.Empty)) && (!ClientBillUtils.IsKwManCode(ptypeid)) )
                    {
                        ModifyinitQtySLAction actionSL = new ModifyinitQtySLAction();
                        actionSL.PageParams = objInput;
                        actionSL.PageParams["ptypeid"] = ptypeid;
                        actionSL.PageParams["hasdata"] = true;
                        actionSL.PageParams["sldetails"] = rowData.GetValue<IList>("sldetails");
                        actionSL.ExecuteModal();
                        actionSL.Form.Ok += delegate
                        {
                            rowData["iniqty"] = actionSL.PageParams["dQtyBak"];
                            rowData["total"] = actionSL.PageParams["dTotalBak"];
                            rowData["ptypeid"] = actionSL.PageParams["tempptypeid"];
                            rowData["szkwstr"] = actionSL.PageParams["szkwstr"];
                            rowData["goodsorderid"] = actionSL.PageParams["goodsorderid"];
                            rowData["sldetails"] = actionSL.PageParams.GetValue<IList>("sldetails",null);
                            this.Form.MainGrid.ModifyRowData(rowIndex, rowData, true);
                        };
                    }
                    else
                    {
                        ModifyInitQtyAction action2 = new ModifyInitQtyAction();
                        action2.PageParams = objInput;
                        action2.ExecuteModal();
                        action2.Form.Ok += delegate
                        {
                            rowData["iniqty"] = action2.PageParams["dQtyBak"];
                            rowData["total"] = action2.PageParams["dTotalBak"];
                            rowData["szkwstr"] = action2.PageParams["szkwstr"];
                            rowData["goodsorderid"] = action2.PageParams["goodsorderid"];
                            rowData["sldetails"] = null;
                            this.Form.MainGrid.ModifyRowData(rowIndex, rowData, true);
                        };
                    }
                   
                });
            }
            else
            {
                // Non-zero cost modes get the same batch inputs as in TcSearchPtype, without
                // fcflag. The location pick here stores sltypeid only in objInput, not in the page
                // parameters.
                objInput["ptypeid"] = rowData.GetValue<string>("ptypeid");
                objInput["btypeid"] = string.Empty;
                objInput["lmode"] = Convert.ToInt32(sCostMode);
                objInput["cmode"] = SysData.GetSysData("iniover").ToString() == "0" ? "W" : "R";
                objInput["clib"] = "I";
                string sRight = string.Empty;
                sRight += LimitUtils.Limit(362, OperatorLimit.Browse) ? "1" : "0"; //当没有修改或查看商品信息权限时，该值为1或0
                sRight += LimitUtils.Limit(362, OperatorLimit.ChgPrice) ? "1" : "0"; //当没有修改或查看“单价”与“金额”权限时，该值为1或0
                objInput["szrightmodify"] = sRight;
                this.Form.MainGrid.ModifyRowData(rowIndex, rowData, true);
                this.Form.Dispatcher.BeginInvoke(delegate 
                {
                    this.Form.MainGrid.SetSelectedRowIndex(rowIndex, false);
                    this.Form.MainGrid.FocusSelectedRowColumn("total");
                    if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(this.PageParams.GetValue<string>("ktypeid")))
                    {
                        TcBasePageAction actionTC = new TcBasePageAction();
                        GraspXWSelectorEdit xw = new GraspXWSelectorEdit();
                        xw.TypeName = "sltype";
                        SelectorMode slMode = GraspSelectorManager.FindSelector("ktype", "ktypeselectall").Clone();
                        slMode.Units.Add(SelectorUnit.SL);
                        slMode.KtypeId = PageParams.GetValue<string>("ktypeid", string.Empty);
                        xw.Mode = slMode;
                        actionTC.Form.Tag = xw;
                        actionTC.PageParams["basetype"] = "sl";
                        actionTC.Form.Ok += delegate
                        {
                            IHashObjectList rows = actionTC.ReturnRowDataList;
                            objInput["sltypeid"] = rows[0].GetValue<string>("sltypeid").ToString();
                            ChangeDataBatchShow(rowData, objInput, rowIndex);
                        };
                        actionTC.ExecuteModal();
                    }
                    else
                    {
                        ChangeDataBatchShow(rowData, objInput, rowIndex);
                    }
                });
            }
        }

        /// <summary>
        /// Batch dialog for an existing row, with the variant chosen the same way as in
        /// BatchDetailsShow. The bin variant is read on Closed with 0 defaults and resets totalqty
        /// to "0". The plain variant copies allQty and allTotal as returned, with no defaults, and
        /// leaves ptypeid as it was.
        /// </summary>
        private void ChangeDataBatchShow(IHashObject rowData,IHashObject objInput, int rowIndex)
        {
            if (SysData.TraDevVersion == 4 && ClientBillUtils.IsKwManCode(objInput.GetValue<string>("ptypeid")))
            {
                CheckGoodsBatchKWAction GoodsBatchKWAction = new CheckGoodsBatchKWAction();
                objInput.CopyTo(GoodsBatchKWAction.PageParams);
                GoodsBatchKWAction.Form.Closed += delegate
                {
                    rowData["iniqty"] = GoodsBatchKWAction.PageParams.GetValue<decimal>("allQty", 0);
                    rowData["total"] = GoodsBatchKWAction.PageParams.GetValue<decimal>("allTotal", 0);
                    rowData["totalqty"] = "0";
                    this.Form.MainGrid.ModifyRowData(rowIndex, rowData, true);
                };
                GoodsBatchKWAction.ExecuteModal();
            }
            else
            {
                CheckGoodsBatchAction action3 = new CheckGoodsBatchAction();
                action3.PageParams = objInput;
                action3.ExecuteModal();
                action3.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object sender3, CancelEventArgs e3)
                {
                    rowData["iniqty"] = action3.PageParams["allQty"];
                    rowData["total"] = action3.PageParams["allTotal"];
                    this.Form.MainGrid.ModifyRowData(rowIndex, rowData, true);
                });
            }
        }

        /// <summary>
        /// Switches to another warehouse after confirmation. If the grid holds any product with
        /// cost mode "0", the iniover setting is checked and every product row is written through
        /// WriteAllDataWithSN. The warehouse picker then opens from the saved message's callback. A
        /// failed write returns here, leaving the current warehouse and rows in place. With no such
        /// rows, KtypeTC runs at once and its reset drops whatever the grid held.
        /// </summary>
        internal void DoSelect(object sender, EventArgs e)
        {
            GraspMessageBox.ConfirmOk("请确认您要选择仓库吗?", delegate
            {
                bool bNullGrid = IsNullGrid();
                if (!bNullGrid)
                {
                    UIUtils.CheckError(SysData.GetSysData("iniover").ToString() != "0", "系统已开账，不能修改期初！");
                    bool saveok = WriteAllDataWithSN();
                    if (!saveok)
                    {
                        return;
                    }
                    string MsgConfirm = "数据已保存！";
                    GraspMessageBox.Show(MsgConfirm, KtypeTC);
                }
                else
                {
                    KtypeTC();
                }
            });
        }

        /// <summary>
        /// Empties the grid and refills it with blank rows before the picker opens, so the reset
        /// happens even if the picker is cancelled. At this point IniForm still reads the previous
        /// ktypeid. Only the picker's Ok handler changes the page's ktypeid, szKRecno and the
        /// warehouse label; an empty kfullname shows the all-warehouses text instead.
        /// </summary>
        private void KtypeTC()
        {
            manClear();//清除grid中的数据
            IniForm();//初始化grid中的数据
            TcBasePageAction action = new TcBasePageAction();
            GraspXWSelectorEdit xw = new GraspXWSelectorEdit();
            xw.TypeName = "ktype";
            xw.ModeName = "konestop";
            action.Form.Tag = xw;
            action.PageParams["basetype"] = "k";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            action.PageParams["havqty"] = false;
            action.PageParams["modename"] = "ktype";
            action.PageParams["displaystop"] = 1;
            action.PageParams["ktypeid"] = string.Empty;
            action.Form.Ok += delegate
            {
                IHashObjectList rows = action.ReturnRowDataList;
                this.PageParams["ktypeid"] = rows[0].GetValue<string>("ktypeid").ToString();
                this.PageParams["kfullname3"] = rows[0].GetValue<string>("kfullname").ToString() == string.Empty ? "全部仓库" : rows[0].GetValue<string>("kfullname").ToString();
                szKRecno = this.PageParams.GetValue<string>("ktypeid");
                this.Form.Ktype.Text = "仓库：" + this.PageParams["kfullname3"];
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Opens batch details for the selected row. Rows that are missing, hold one entry or
        /// fewer, or have no product are ignored. Cost mode "0" is refused with the message that
        /// weighted-average products cannot show batches. Everything else goes to WriteDataBak.
        /// </summary>
        internal void DoDetail(object sender, EventArgs e)
        {
            if (this.Form.MainGrid.SelectedRowData == null)
            {
                return;
            }
            if (this.Form.MainGrid.SelectedRowData.Count <= 1)
            {
                return;
            }
            string ptypeid = this.Form.MainGrid.SelectedRowData.GetValue<string>("ptypeid", string.Empty).ToString();
            if (string.IsNullOrEmpty(ptypeid))
            {
                return;
            }
            string costmode = this.Form.MainGrid.SelectedRowData.GetValue<string>("costmode", string.Empty).ToString();
            UIUtils.CheckError(costmode == "0", "该商品成本算法是加权平均法，不能查看批次！");
            bool bSave = WriteDataBak();
            UIUtils.CheckError(!bSave, "数据保存失败！");
        }

        /// <summary>
        /// Delegates to SaveData, which shows its own saved message.
        /// </summary>
        internal void DoSave(object sender, EventArgs e)
        {
            bool bSave = SaveData();
        }

        /// <summary>
        /// Scans for the first row other than rowIndex whose ptypeid equals pTypeID; -1 means no
        /// other row has it. Example: with rows [X, blank, X], rowIndex 0 and pTypeID X, it returns
        /// 2; with rowIndex 1 it returns 0. Blank rows compare as empty strings, so an empty
        /// pTypeID matches the first blank row that is not skipped.
        /// </summary>
        private int GetRowIndexById(string pTypeID, int rowIndex)
        {
            int newRowIndex = -1;
            IList list = this.Form.MainGrid.DataSource;
            IHashObject rowData = new HashObject();
            for (int i = 0; i < list.Count; i++)
            {
                if (i == rowIndex)
                {
                    continue;
                }
                rowData = list[i] as HashObject;
                string ptypeid = rowData.GetValue<string>("ptypeid", string.Empty);
                if (ptypeid == pTypeID)
                {
                    newRowIndex = i;
                    break;
                }
            }
            return newRowIndex;
        }

        /// <summary>
        /// Prepares the batch view for the selected row by storing its product id in szPRecno and
        /// its cost mode in lMode. BatchDetailsShowBak reads those fields, so these assignments
        /// must come before that call. Nothing opens for an empty product or cost mode 0. The
        /// rights string is built the same two-character way as in TcSearchPtype. When the
        /// warehouse does not use locations, the sltypeid passed on is whatever an earlier pick
        /// left in the page parameters, or empty.
        /// </summary>
        private bool WriteDataBak()
        {
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() != "0", "系统已开账，不能修改期初！");
            szPRecno = this.Form.MainGrid.SelectedRowData.GetValue<string>("ptypeid", string.Empty).ToString();
            lMode = this.Form.MainGrid.SelectedRowData.GetValue<int>("costmode", 0);
            if (string.IsNullOrEmpty(szPRecno) || lMode == 0)
            {
                return true;
            }
            string szRight = string.Empty;
            szRight = LimitUtils.Limit(362, OperatorLimit.Browse) ? "1" : "0";
            szRight = LimitUtils.Limit(362, OperatorLimit.ChgPrice) ? szRight + "1" : szRight + "0";
            if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(this.PageParams.GetValue<string>("ktypeid")))
            {
                TcBasePageAction actionTC = new TcBasePageAction();
                GraspXWSelectorEdit xw = new GraspXWSelectorEdit();
                xw.TypeName = "sltype";
                SelectorMode slMode = GraspSelectorManager.FindSelector("ktype", "ktypeselectall").Clone();
                slMode.Units.Add(SelectorUnit.SL);
                slMode.KtypeId = this.PageParams.GetValue<string>("ktypeid", string.Empty);
                xw.Mode = slMode;
                actionTC.Form.Tag = xw;
                actionTC.PageParams["basetype"] = "sl";
                actionTC.Form.Ok += delegate
                {
                    IHashObjectList rows = actionTC.ReturnRowDataList;
                    this.PageParams["sltypeid"] = rows[0].GetValue<string>("sltypeid").ToString();
                    BatchDetailsShowBak(szRight, this.PageParams.GetValue<string>("sltypeid", string.Empty));
                };
                actionTC.ExecuteModal();
            }
            else
            {
                BatchDetailsShowBak(szRight, this.PageParams.GetValue<string>("sltypeid", string.Empty));
            }
            return true;
        }

        /// <summary>
        /// Builds the batch input from the fields szKRecno, szPRecno and lMode rather than from a
        /// row, then opens the bin or plain batch dialog. Both handlers write the totals and a
        /// totalqty of "0" into whichever row is selected when the dialog finishes, not into a row
        /// index captured beforehand.
        /// </summary>
        private bool BatchDetailsShowBak(string szRight,string sltypeid)
        {
            IHashObject objInput = new HashObject();
            objInput["costmode"] = lMode;
            objInput["ktypeid"] = szKRecno;
            objInput["ptypeid"] = szPRecno;
            objInput["btypeid"] = string.Empty;
            objInput["lmode"] = lMode;
            objInput["cmode"] = SysData.GetSysData("iniover").ToString() == "0" ? "W" : "R";
            objInput["clib"] = "I";
            objInput["szrightmodify"] = szRight;
            objInput["fcflag"] = "1";
            objInput["sltypeid"] = sltypeid;
            if (SysData.TraDevVersion == 4 && ClientBillUtils.IsKwManCode(szPRecno))
            {
                CheckGoodsBatchKWAction GoodsBatchKWAction = new CheckGoodsBatchKWAction();
                objInput.CopyTo(GoodsBatchKWAction.PageParams);
                GoodsBatchKWAction.Form.Closed += delegate
                {
                    int selectedRowIndex = this.Form.MainGrid.SelectedRowIndex;
                    IHashObject selectedRowData = this.Form.MainGrid.SelectedRowData;
                    selectedRowData["iniqty"] = GoodsBatchKWAction.PageParams.GetValue<decimal>("allQty", 0);
                    selectedRowData["total"] = GoodsBatchKWAction.PageParams.GetValue<decimal>("allTotal", 0);
                    selectedRowData["totalqty"] = "0";
                    this.Form.MainGrid.ModifyRowData(selectedRowIndex, selectedRowData, true);
                };
                GoodsBatchKWAction.ExecuteModal();
            }
            else
            {
                CheckGoodsBatchAction action3 = new CheckGoodsBatchAction();
                action3.PageParams = objInput;
                action3.ExecuteModal();
                action3.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object sender3, CancelEventArgs e3)
                {
                    int selectedRowIndex = this.Form.MainGrid.SelectedRowIndex;
                    IHashObject selectedRowData = this.Form.MainGrid.SelectedRowData;
                    selectedRowData["iniqty"] = action3.PageParams.GetValue<decimal>("allQty", 0);
                    selectedRowData["total"] = action3.PageParams.GetValue<decimal>("allTotal", 0);
                    selectedRowData["totalqty"] = "0";
                    this.Form.MainGrid.ModifyRowData(selectedRowIndex, selectedRowData, true);
                });
            }
            return true;
        }

        /// <summary>
        /// Counts product rows with cost mode "0" (iCount1) and with another non-empty cost mode
        /// (iCount2). With no cost-mode "0" rows nothing is written, and the saved message appears
        /// only if iCount2 is above zero. Otherwise, after the iniover check, every product row
        /// goes to WriteDataWithSN, and the first false result stops the loop without a message.
        /// Example: a product with "0", a product with "2" and a blank row give iCount1 1 and
        /// iCount2 1; both product rows are passed on, and only the "0" row is sent.
        /// </summary>
        private bool SaveData()
        {
            int iCount1 = 0;
            int iCount2 = 0;
            IList list = this.Form.MainGrid.DataSource;
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject rowData = list[i] as HashObject;
                string ptypeid = rowData.GetValue<string>("ptypeid", string.Empty).ToString();
                string costmode = rowData.GetValue<string>("costmode", string.Empty).ToString();
                if (!string.IsNullOrEmpty(ptypeid) && costmode == "0")
                {
                    iCount1++;
                }
                if (!string.IsNullOrEmpty(ptypeid) && costmode != "0" && !string.IsNullOrEmpty(costmode))
                {
                    iCount2++;
                }
            }
            if (iCount1 == 0)
            {
                if (iCount2 > 0)
                {
                    GraspMessageBox.Show("数据已保存！");
                }
                return true;
            }
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() != "0", "系统已开账，不能修改期初！");
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject rowData = list[i] as HashObject;
                string ptypeid = rowData.GetValue<string>("ptypeid", string.Empty).ToString();
                if (!string.IsNullOrEmpty(ptypeid))
                {
                    if (!WriteDataWithSN(rowData))
                    {
                        return false;
                    }
                }
            }
            GraspMessageBox.Show("数据已保存！");
            return true;
        }

        /// <summary>
        /// Sends one row's opening quantity to the stock service. It acts only while cMychar is 'P'
        /// and returns true without sending for cost modes 1, 2 and 3. A row without a product
        /// returns false. The check on iniqty and total flags a zero quantity or a negative
        /// amount-per-unit: quantity 5 with amount -10 gives -2 and is flagged, while -5 with -10
        /// gives 2 and is not. The warehouse sent is szKRecno, and rows holding sldetails use the
        /// storage-location save.
        /// </summary>
        private bool WriteDataWithSN(IHashObject rowData)
        {
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() != "0", "系统已开账，不能修改期初！");
            int costmode = rowData.GetValue<int>("costmode", 0);
            if (cMychar == 'P')
            {
                if (costmode == 1 || costmode == 2 || costmode == 3)
                {
                    return true;
                }

                string szPRecno = rowData.GetValue<string>("ptypeid", string.Empty);
                if (string.IsNullOrEmpty(szPRecno))
                {
                    return false;
                }
                string szkwstr = rowData.GetValue<string>("szkwstr", string.Empty);

                double iniqty = rowData.GetValue<double>("iniqty", 0);
                double initotal = rowData.GetValue<double>("total", 0);
                double totalqty = rowData.GetValue<double>("totalqty", 0);
                UIUtils.CheckError((iniqty == 0 || initotal / iniqty < 0), "数量或金额不合法!");
                string ktypeID = szKRecno;

                IList sldetails = rowData.GetValue<IList>("sldetails",null);

                IHashObject paramList = new HashObject();
                paramList["ptypeid"] = szPRecno;
                paramList["ktypeid"] = ktypeID;
                paramList["qty"] = iniqty;
                paramList["total"] = initotal;
                paramList["memo"] = string.Empty;
                paramList["jobnumber"] = string.Empty;
                paramList["holInqty"] = totalqty;
                paramList["oldgoodsorderid"] = -10;
                paramList["sndetails"] = null;
                paramList["oldgoodsorderid"] = -10;
                paramList["goodsorderid"] = 0;
                paramList["szkwstr"] = szkwstr;

                InitGoodsStockServiceProxy SPService = new InitGoodsStockServiceProxy();
                if (sldetails != null)
                {
                    paramList["sldetails"] = sldetails;
                    SPService.ModInitGoodsStocksSL(paramList);
                }
                else
                {
                    SPService.ModInitGoodsStocks(paramList);
                }
            }
            return true;
        }

        /// <summary>
        /// Writes every row that has a product through WriteDataWithSN and stops at the first false
        /// result; earlier rows have already been sent by then. It counts nothing and shows no
        /// message, since DoSelect shows the saved message itself.
        /// </summary>
        private bool WriteAllDataWithSN()
        {
            IList list = this.Form.MainGrid.DataSource;
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject rowData = list[i] as HashObject;
                string ptypeid = rowData.GetValue<string>("ptypeid", string.Empty).ToString();
                if (!string.IsNullOrEmpty(ptypeid))
                {
                    if (!WriteDataWithSN(rowData))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces the grid's data source with a new empty list; KtypeTC calls IniForm right after
        /// it to put the blank rows back.
        /// </summary>
        private void manClear()
        {
            IList list = new ArrayList();
            this.Form.MainGrid.DataSource = list;
        }

        /// <summary>
        /// Returns true when no row has both a product and cost mode "0". DoSelect uses it to
        /// decide whether to save before changing warehouse. Rows with other cost modes do not
        /// count, so a grid holding only such products is treated as empty.
        /// </summary>
        private bool IsNullGrid()
        {
            int num = 0;
            IList list = this.Form.MainGrid.DataSource;
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject drowdata = list[i] as HashObject;
                string ptypeid = drowdata.GetValue<string>("ptypeid", string.Empty).ToString();
                string costmode = drowdata.GetValue<string>("costmode", string.Empty).ToString();
                if (!string.IsNullOrEmpty(ptypeid) && costmode == "0")
                {
                    num++;
                }
            }
            return num == 0 ? true : false;
        }

        /// <summary>
        /// When the code cell already had a value, the new value is replaced by the cached code of
        /// the row's current ptypeid, so the code follows the product id. When CustomString.Empty
        /// reports the old value as empty, the entered value goes through unchanged.
        /// </summary>
        internal void DoCodeRowChange(object sender, ColumnChangeEventArgs e)
        {
            if (CustomString.Empty(e.OldValue.ToString()))
            {
                return;
            }
            string PTypeID = (e.RowData as IHashObject).GetValue<string>("ptypeid", string.Empty);
            e.Value = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PTypeID, "pusercode").ToString();
        }

        /// <summary>
        /// Name counterpart of DoCodeRowChange: a name cell that already had text is set back to
        /// the cached pfullname of the row's ptypeid.
        /// </summary>
        internal void DoNameRowChange(object sender, ColumnChangeEventArgs e)
        {
            if (CustomString.Empty(e.OldValue.ToString()))
            {
                return;
            }
            string PTypeID = (e.RowData as IHashObject).GetValue<string>("ptypeid", string.Empty);
            e.Value = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PTypeID, "pfullname").ToString();
        }

        /// <summary>
        /// These fields belong to each instance of this page, so every open page keeps its own
        /// warehouse, batch row and stored row values.
        /// </summary>
        private int lMode;
        /// <summary>
        /// Product id of the row whose batches are being viewed; WriteDataBak sets it and
        /// BatchDetailsShowBak reads it. WriteDataWithSN uses a local variable of the same name
        /// instead.
        /// </summary>
        private string szPRecno;
        /// <summary>
        /// Warehouse id used by WriteDataWithSN and BatchDetailsShowBak. IniForm takes it from the
        /// page parameters, and the picker in KtypeTC replaces it.
        /// </summary>
        private string szKRecno;
        /// <summary>
        /// Set to 'P' by IniForm; WriteDataWithSN sends nothing unless it holds that value.
        /// </summary>
        private char cMychar;

        /// <summary>
        /// Product id, name and code captured by MainGrid_CellBeginEdit before a code or name edit.
        /// TcSearchPtype also sets sOldPID when it accepts a product.
        /// </summary>
        private string sOldPID;
        private string sOldPName;
        private string sOldPCode;
        /// <summary>
        /// The row object captured along with those values; MainGrid_Change writes it back with the
        /// stored code and name.
        /// </summary>
        private IHashObject OldRowData;
        /// <summary>
        /// Index of the previously selected row, refreshed from OldSelectedRowIndex by both edit
        /// handlers; -1 means there was none.
        /// </summary>
        private int oldRowIndex;

        private static string sNewPID;
        private static string sNewPName;
        private static string sNewPCode;
    }
}
