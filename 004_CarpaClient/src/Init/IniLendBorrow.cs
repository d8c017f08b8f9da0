/*
 * Shows the opening balances of goods lent out or borrowed in, chosen by the "islend" page
 * parameter ("0" or "1"), and lets the user add, modify and delete those rows through modal
 * dialogs. AppendGridColumns picks the grid config and title from islend, and InitPage adds the
 * buttons, reuses that title for the report name and caption, and wires the grid events. Each edit
 * checks the "iniover" system value and LimitUtils permissions, calls the service, then reloads
 * through GetDataSource with the current PageParams and reselects the earlier row index. The
 * data-bind handlers rebuild rows flagged SubFlag 1 into labelled subtotal lines, which
 * Grid_CellRendering tints, and the showMode parameter set by the class-sort dialog decides
 * whether those labels come from ptype or btype.
 */
using CarpaServer.Init.Proxy;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Collections;

using Carpa.Collections;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using CarpaServer.Common.Proxy;

using GraspControls;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;

namespace CarpaClient.Init
{
    /// <summary>
    /// Report page whose Service is an IniLendBorrowServiceProxy; every data load, delete, save and
    /// duplicate check below goes through that proxy with callbacks.
    /// </summary>
    public class IniLendBorrow : BaseReportPage<IniLendBorrowServiceProxy>
    {
        /// <summary>
        /// Chooses the grid ConfigID and the form title from islend; any value other than "0" or
        /// "1" leaves ConfigID untouched and sets the title to an empty string. ToUpper changes
        /// nothing for these digit values.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // Sorting is turned off so rows, subtotal rows included, stay in the order
            // GetDataSource returns them.
            MainForm.Grid.AllowSort = false;

            string fstr = string.Empty;
            string islend = this.PageParams.GetValue<string>("islend").ToUpper();

            switch (islend)
            {
                case "0":
                    MainForm.Grid.ConfigID = 456;
                    fstr = "期初借出商品";
                    break;
                case "1":
                    MainForm.Grid.ConfigID = 455;
                    fstr = "期初借进商品";                    
                    break;
            }
            Form.Title = fstr;

            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.PtypeColumn());
            columns.Add(HHColumn.BtypeColumn());
            columns.Add(HHColumn.QtyColumn("数量", "数量", true, true));
            columns.Add(HHColumn.PriceColumn("单价", "单价", true, true));
            columns.Add(HHColumn.TotalColumn("金额", "金额", true, true));
            // The SubFlag column carries the marker that DoBeforDataBind, DoAfterDataBind and
            // Grid_CellRendering read to tell subtotal rows from data rows.
            columns.Add(HHColumn.IntColumn("SubFlag", "SubFlag", false, true));
            return columns;
        }

        protected override void InitPage()
        {
            // Each button is added both to MainForm.Controls and to the BottomLeft items; the add,
            // modify and delete buttons are kept in locals so they can be enabled or disabled at
            // the end of this method.
            Button bcf = new Button();
            bcf.Text = "分类排列";
            bcf.Name = "ChangeInit";
            bcf.Width = 65;
            bcf.Click += new System.EventHandler(this.DoClassSort);
            this.MainForm.Controls.Add(bcf);
            this.MainForm.BottomLeft.Items.Add(bcf);
            
            Button badd = new Button();
            badd.Text = "新增";
            badd.Name = "Add";
            badd.Width = 65;
            badd.Click += new System.EventHandler(this.DoAdd);
            this.MainForm.Controls.Add(badd);
            this.MainForm.BottomLeft.Items.Add(badd);

            Button bmod = new Button();
            bmod.Text = "修改";
            bmod.Name = "Modify";
            bmod.Width = 65;
            bmod.Click += new System.EventHandler(this.DoModify);
            this.MainForm.Controls.Add(bmod);
            this.MainForm.BottomLeft.Items.Add(bmod);

            Button bdel = new Button();
            bdel.Text = "删除";
            bdel.Name = "Del";
            bdel.Width = 65;
            bdel.Click += new System.EventHandler(this.DoDel);
            this.MainForm.Controls.Add(bdel);
            this.MainForm.BottomLeft.Items.Add(bdel);

            // Form.Title holds whatever AppendGridColumns assigned, so the printed report name and
            // the page caption follow islend.
            this.MainForm.PrintReport.ReportName = this.Form.Title.Trim();
            this.MainForm.PageTitle.Text = this.Form.Title;

            this.MainForm.BaseInfoTreeView.IsVisible = false;
            this.MainForm.Grid.ShowFooter = false;

            this.MainForm.Grid.ParentIdParam = "parid";
            this.MainForm.Grid.TypeIdField = "ptypeid";

            // Bind hooks mask prices and rebuild subtotal rows, Loaded switches off grid features,
            // and CellRendering colours subtotal rows.
            this.MainForm.Grid.BeforeDataBind += new EventHandler(this.DoBeforDataBind);
            this.MainForm.Grid.AfterDataBind += new EventHandler(this.DoAfterDataBind);
            this.MainForm.Grid.Loaded += new RoutedEventHandler(this.DoLoaded);
            this.MainForm.Grid.CellRendering += new System.EventHandler<DataGridCellRenderingEventArgs>(Grid_CellRendering);

            this.MainForm.Grid.RowDoubleClick += new System.EventHandler(this.DoRowDoubleClick); 

            // Any "iniover" value other than "0" disables add, modify and delete, while the
            // class-sort button stays usable. The handlers repeat this check, which matters for
            // row double-click because it reaches DoModify without any button.
            string sysOver = (CarpaClient.SysData.GetSysData("iniover")).ToString();
            if (sysOver != "0") // 开过账
            {
                badd.IsEnabled = false;
                bmod.IsEnabled = false;
                bdel.IsEnabled = false;
            }
            else
            {
                badd.IsEnabled = true;
                bmod.IsEnabled = true;
                bdel.IsEnabled = true;
            }
        }

        /// <summary>
        /// Opens the sort-choice dialog seeded with the current showMode. On OK, ListStyle "0"
        /// clears showMode and any other value sets it to "B", and the grid reloads. Because
        /// showMode lives in PageParams, later reloads and DoAfterDataBind keep the same grouping.
        /// </summary>
        internal void DoClassSort(object sender, EventArgs e)
        {
            ChkOrdAction actionCA = new ChkOrdAction();
            actionCA.PageParams["showMode"] = this.PageParams.GetValue<string>("showMode", string.Empty);
            actionCA.Form.Ok += (object sender1, CancelEventArgs e1) =>
            {
                if ((actionCA.Form.ListStyle.Value).ToString() == "0") // ptype
                {
                    this.PageParams["showMode"] = string.Empty;
                    this.Service.GetDataSource(this.PageParams, delegate(IList dataSource)
                    {
                        this.MainForm.Grid.DataSource = dataSource;
                    });
                }
                else // btype
                {
                    this.PageParams["showMode"] = "B";
                    this.Service.GetDataSource(this.PageParams, delegate(IList dataSource)
                    {
                        this.MainForm.Grid.DataSource = dataSource;
                    });
                }
            };
            actionCA.ExecuteModal();
        }

        /// <summary>
        /// Reloads with the current PageParams but, unlike the edit handlers, does not restore the
        /// selected row.
        /// </summary>
        public override void RefreshGridPage()
        {
            this.Service.GetDataSource(this.PageParams, delegate(IList dataSource)
            {
                this.MainForm.Grid.DataSource = dataSource;
            });
        }        
        
        /// <summary>
        /// Runs the active check, the "iniover" check, permission 403 VIEW, and then 367 or 368
        /// EDIT according to islend, returning early when a permission check fails. Adding takes
        /// two modal steps: a btype selector, then the input dialog for that btype.
        /// </summary>
        internal void DoAdd(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            UIUtils.CheckError((CarpaClient.SysData.GetSysData("iniover")).ToString() != "0", "已开账不能新增!");

            if (!LimitUtils.Limit(403, OperatorLimit.VIEW, 1)) return;
            string islend = this.PageParams.GetValue<string>("islend").ToUpper();
            if (islend == "0") // 借出
            {
                if (!LimitUtils.Limit(367, OperatorLimit.EDIT, 1)) return; //期初借出
            }
            if (islend == "1") // 借进
            {
                if (!LimitUtils.Limit(368, OperatorLimit.EDIT, 1)) return; //期初借进
            }

            // The selection is captured before any dialog opens so that the reload after a
            // successful add can reselect the same index.
            int rowIndex = this.MainForm.Grid.SelectedRowIndex;
            TcBasePageAction actionBP = new TcBasePageAction();
            GraspXWSelectorEdit _selectorEditor = new GraspXWSelectorEdit();
            _selectorEditor.TypeName = "btype";
            _selectorEditor.ModeName = "btypenoadd";
            actionBP.Form.Tag = _selectorEditor;
            actionBP.PageParams["basetype"] = "b";
            actionBP.PageParams["parid"] = "00000";
            actionBP.PageParams["flag"] = false;
            actionBP.PageParams["havqty"] = false;
            actionBP.PageParams["modename"] = "btypenoadd";
            actionBP.PageParams["displaystop"] = 1;
            actionBP.PageParams["btypeid"] = string.Empty;
            actionBP.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {               
                // Only the first returned row is used. An empty bfullname is shown as "全部单位" and
                // appended to the existing text of the dialog's Btype label.
                IHashObjectList returnData = (actionBP.Form.Action as CarpaClient.Tc.TcBasePageAction).ReturnRowDataList;
                string bTypeID = (returnData[0].GetValue<string>("btypeid")).ToString();
                string bName = ((returnData[0].GetValue<string>("bfullname")).ToString() == string.Empty) ? 
                                 "全部单位" : (returnData[0].GetValue<string>("bfullname")).ToString();

                HH_LendInputAction actionLI = new HH_LendInputAction();
                Label blable = actionLI.Form.FindControl<Label>("Btype");
                blable.Text = blable.Text + bName;
                actionLI.PageParams["btypeid"] = bTypeID;
                actionLI.PageParams["islend"] = islend;
                // Same islend-to-ktypeid mapping as GetKtypeID, so the two must be changed
                // together.
                actionLI.PageParams["ktypeid"] = islend == "0" ? "9999999999" : "9999999998";
                actionLI.PageParams["operatorid"] = UserInfo.UserID;

                actionLI.Form.Ok += delegate(object sender2, CancelEventArgs e2)
                {
                    // The grid reloads only when the input dialog leaves "rtOk" in its ReturnOk
                    // parameter; any other value leaves the grid as it was.
                    string dialogResult = actionLI.PageParams.GetValue<string>("ReturnOk");
                    if (dialogResult == "rtOk")
                    {
                        this.Service.GetDataSource(this.PageParams, delegate(IList dataSource)
                        {
                            this.MainForm.Grid.DataSource = dataSource;
                            this.MainForm.Grid.SelectedRowIndex = rowIndex;
                        });
                    }
                };
                actionLI.ExecuteModal();
            };
            actionBP.ExecuteModal();
        }

        /// <summary>
        /// Double-click goes through every DoModify check, so a rejection after opening is still
        /// reported even though the Modify button is disabled.
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            DoModify(sender, e);
        }

        /// <summary>
        /// Rows without ptypeid or btypeid return silently. Subtotal rows rebuilt by
        /// DoAfterDataBind keep only a label, quantity, amount and SubFlag, so they can never be
        /// opened for editing. Here the row checks come before the "iniover" check, the reverse of
        /// DoAdd.
        /// </summary>
        internal void DoModify(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) return;

            IHashObject data = this.MainForm.Grid.SelectedRowData;
            if (data == null) return;

            string selPId = data.GetValue<string>("ptypeid", string.Empty);
            string selBId = data.GetValue<string>("btypeid", string.Empty);
            if (string.IsNullOrEmpty(selPId)) return;
            if (string.IsNullOrEmpty(selBId)) return;

            UIUtils.CheckError((CarpaClient.SysData.GetSysData("iniover")).ToString() != "0", "已开账不能修改!");

            if (!LimitUtils.Limit(403, OperatorLimit.VIEW, 1)) return;
            string islend = this.PageParams.GetValue<string>("islend").ToUpper();
            if (islend == "0") // 借出
            {
                if (!LimitUtils.Limit(367, OperatorLimit.EDIT, 1)) return; //期初借出
            }
            if (islend == "1") // 借进
            {
                if (!LimitUtils.Limit(368, OperatorLimit.EDIT, 1)) return; //期初借进
            }

            // Values are read by their grid column names and default to "0" when absent.
            string oldQty = data.GetValue<string>("数量", "0");
            string oldCPrice = data.GetValue<string>("单价", "0");

            IHashObject mdata = new HashObject();
            mdata["ptypeid"] = selPId;
            mdata["btypeid"] = selBId;
            mdata["qty"] = oldQty;
            mdata["costprice"] = oldCPrice;
            // The dialog writes its edited values over qty and costprice, so the old ones are
            // kept for restoring the record when the save after the delete fails.
            mdata["oldqty"] = oldQty;
            mdata["oldprice"] = oldCPrice;
            mdata["oldtotal"] = data.GetValue<string>("金额", "0");
            mdata["islend"] = islend;
            // The whole mdata object is handed to the dialog as its PageParams, and the dialog
            // returns newbid, newpid, qty and costprice through those parameters.
            InitModLendEAction modify = new InitModLendEAction();
            modify.PageParams = mdata;
            modify.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                string newBID = modify.PageParams["newbid"].ToString();
                string newPID = modify.PageParams["newpid"].ToString();
                string newQty = modify.PageParams["qty"].ToString();
                string newCostPrice = modify.PageParams["costprice"].ToString();

                mdata["newQty"] = newQty;
                mdata["newCostPrice"] = newCostPrice;
                mdata["newBID"] = newBID;
                mdata["newPID"] = newPID;
                // The ktypeid is resolved from islend at OK time and is used for both the delete
                // of the old key and the save of the new one.
                mdata["ktypeid"] = GetKtypeID();
                CheckAndSave(mdata);
            };
            modify.ExecuteModal();
        }

        /// <summary>
        /// Asks the service whether the edited btype and ptype pair already exists. fnUpdate is
        /// called in the same callback right after the CheckError call for a duplicate.
        /// </summary>
        private void CheckAndSave(IHashObject obj)
        {
            this.Service.CheckDuplicates(obj, delegate(bool bDuplicates)
            {
                if (bDuplicates == true) UIUtils.CheckError(bDuplicates, "单位、商品记录重复，请重新修改。");
                fnUpdate(obj);
            });
        }

        /// <summary>
        /// Replaces the record in two calls: it deletes the old (ptypeid, btypeid, ktypeid) key,
        /// then saves the new ids with the new values under the same ktypeid. A negative delete
        /// result stops here with no message and no reload.
        /// </summary>
        private void fnUpdate(IHashObject data)
        {
            IHashObject delParam = new HashObject();
            delParam["ptypeid"] = data["ptypeid"];
            delParam["btypeid"] = data["btypeid"];
            delParam["ktypeid"] = data["ktypeid"];
            this.Service.DeleteLendBorrow00(delParam, delegate(int delResult)
            {
                if (delResult < 0)
                {
                    return;
                }

                IHashObject saveParam = new HashObject();
                saveParam["ptypeid"] = data["newPID"];
                saveParam["btypeid"] = data["newBID"];
                saveParam["ktypeid"] = data["ktypeid"];
                saveParam["qty"] = data["newQty"];
                saveParam["price"] = data["newCostPrice"];
                // The total is the product of the new quantity and price, converted with
                // Convert.ToDecimal, e.g. qty "3" and price "2.5" give 7.5.
                saveParam["total"] = Convert.ToDecimal(data["newQty"]) * Convert.ToDecimal(data["newCostPrice"]);     
                this.Service.SaveLendBorrow00(saveParam, delegate(int saveResult)
                {
                    string strMsg = string.Empty;
                    // Only -100 and -5 get a message; any other negative result raises an error
                    // with an empty message.
                    switch (saveResult)
                    {
                        case -100:
                            strMsg = "系统已开账，不能进行期初建账。";
                            break;
                        case -5:
                            strMsg = "基本信息已分类或删除，不能进行期初建账。";
                            break;
                    }
                    if (saveResult < 0)
                    {
                        // The old record was already deleted, so it is written back as it was.
                        IHashObject restoreParam = new HashObject();
                        restoreParam["ptypeid"] = data["ptypeid"];
                        restoreParam["btypeid"] = data["btypeid"];
                        restoreParam["ktypeid"] = data["ktypeid"];
                        restoreParam["qty"] = data["oldqty"];
                        restoreParam["price"] = data["oldprice"];
                        restoreParam["total"] = data["oldtotal"];
                        this.Service.SaveLendBorrow00(restoreParam, delegate(int restoreResult) { });
                    }
                    // The restore is only issued and its result ignored before this error is
                    // raised for a negative save result.
                    UIUtils.CheckError(saveResult < 0, strMsg);
                    
                    // 更新表格
                    int rowIndex = this.MainForm.Grid.SelectedRowIndex;
                    this.Service.GetDataSource(this.PageParams, delegate(IList dataSource)
                    {
                        this.MainForm.Grid.DataSource = dataSource;
                        this.MainForm.Grid.SelectedRowIndex = rowIndex;
                    });

                    BusinessComm.WriteLog(Form.Title, "修改", "", 0);
                });                
            });
        }

        /// <summary>
        /// Unlike DoAdd and DoModify, deleting checks only the 367 or 368 EDIT permission and not
        /// 403 VIEW.
        /// </summary>
        internal void DoDel(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid)) return;

            IHashObject rowData = this.MainForm.Grid.SelectedRowData;
            if (rowData == null) return;

            string selPId = rowData.GetValue<string>("ptypeid", string.Empty); 
            string selBId = rowData.GetValue<string>("btypeid", string.Empty);
            if (string.IsNullOrEmpty(selPId)) return;
            if (string.IsNullOrEmpty(selBId)) return;

            UIUtils.CheckError((CarpaClient.SysData.GetSysData("iniover")).ToString() != "0", "已开账不能删除!");

            string islend = this.PageParams.GetValue<string>("islend").ToUpper();
            if (islend == "0")
            {
                if (!LimitUtils.Limit(367, OperatorLimit.EDIT, 1)) return;
            }
            if (islend == "1")
            {
                if (!LimitUtils.Limit(368, OperatorLimit.EDIT, 1)) return;
            }

            // The prompt shows a 1-based row number, e.g. SelectedRowIndex 4 gives "第5行".
            string msg = string.Format("您确定要删除第{0}行数据吗?", this.MainForm.Grid.SelectedRowIndex + 1);
            // Ids and ktypeid are fixed before the confirmation box, so the delete targets the row
            // that was selected when the button was pressed.
            string ktypeID = GetKtypeID();
            IHashObject deldata = new HashObject();
            GraspMessageBox.ConfirmOk(msg, () =>
            {
                deldata["ptypeid"] = selPId;
                deldata["btypeid"] = selBId;
                deldata["ktypeid"] = ktypeID;
                this.Service.DeleteLendBorrow00(deldata, delegate(int result)
                {
                    UIUtils.CheckError(result < 0, "数据库操作错误");

                    // The row is first removed from the local list. If that empties the list the
                    // method returns, so no reload and no log entry happen; otherwise the grid
                    // reloads from the service and reselects the same index.
                    int rowIndex = this.MainForm.Grid.SelectedRowIndex;
                    IList temp = this.MainForm.Grid.DataSource;
                    if (temp.Count > 0) temp.RemoveAt(rowIndex);
                    this.MainForm.Grid.DataSource = temp;
                    if (this.MainForm.Grid.DataSource.Count == 0) return;

                    this.Service.GetDataSource(this.PageParams, delegate(IList dataSource)
                    {
                        this.MainForm.Grid.DataSource = dataSource;
                        this.MainForm.Grid.SelectedRowIndex = rowIndex;
                    });
                    BusinessComm.WriteLog(this.Form.Title, "删除", "", 0);
                });
            });
        }
                
        /// <summary>
        /// Runs the price masking before each bind. An empty list gets one row with only SubFlag 1,
        /// which DoAfterDataBind then turns into a subtotal row with zero quantity and amount,
        /// labelled from an empty id.
        /// </summary>
        internal void DoBeforDataBind(object sender, EventArgs e)
        {
            CheckLimit();    

            XWGrid grid = (sender as XWGrid);
            IList countGridData = grid.DataSource;
            if (countGridData.Count == 0)
            {
                IHashObject subRow = new HashObject();
                subRow["SubFlag"] = 1; // 小计
                countGridData.Add(subRow);                
            }        
        }
        /// <summary>
        /// The VIEW check here passes 0 as its last argument, where the edit handlers pass 1.
        /// </summary>
        private void CheckLimit()
        {
            if (!LimitUtils.Limit(403, OperatorLimit.VIEW, 0))
            {
                // Hands the price and amount column names to ReplaceToMack when permission 403
                // VIEW is not granted.
                CarpaClient.Common.ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "单价", "金额" });
            }
        }

        /// <summary>
        /// For each row with SubFlag 1, builds a label from the ptype full name when showMode is
        /// empty, or the btype full name otherwise, followed by "小计". The row is then reduced to
        /// that label, quantity, amount and SubFlag, and price and ids are dropped.
        /// </summary>
        internal void DoAfterDataBind(object sender, EventArgs e)
        {
            XWGrid grid = (sender as XWGrid);
            IList datalist = grid.DataSource;
            string ShowMode = this.PageParams.GetValue<string>("showMode", string.Empty);
            foreach (IHashObject obj in datalist)
            {
                if (obj.GetValue<int>("SubFlag", 0) == 1)
                {
                    string name = ShowMode == string.Empty ? 
                        AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", obj.GetValue<string>("ptypeid", string.Empty), "pfullname") + "小计" :
                        AppUtilsClient.GetBaseInfoCacheKeyValue("btype", obj.GetValue<string>("btypeid", string.Empty), "bfullname") + "小计";
                    // Quantity, amount and flag are copied into locals first because Clear removes
                    // them from the row.
                    double qty = obj.GetValue<double>("数量", 0);
                    double total = obj.GetValue<double>("金额", 0);
                    int subFlag = obj.GetValue<int>("SubFlag", 0);
                    obj.Clear();
                    // The label goes into the display field of the grouping column,
                    // ptypeid_pfullname or btypeid_bfullname, matching the choice made for the
                    // name.
                    obj[ShowMode == string.Empty ? "ptypeid_pfullname" : "btypeid_bfullname"] = name;
                    obj["数量"] = qty;
                    obj["金额"] = total;
                    obj["SubFlag"] = subFlag; // 小计
                }
            }
        }

        /// <summary>
        /// Subtotal rows get the fixed background colour. Other rows get an empty colour explicitly
        /// rather than being left unset.
        /// </summary>
        internal void Grid_CellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject hashObj = e.RowData as IHashObject;
            string boltColor = "#63DDFF";

            if (hashObj.GetValue<int>("SubFlag", 0) == 1)
            {
                e.BackColor = boltColor;
            }
            else
            {
                e.BackColor = string.Empty;
            }
        }

        /// <summary>
        /// Runs when the grid is loaded and switches off distributing, grouping, base-info
        /// filtering and filtering.
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowGrouping = false;
            MainForm.Grid.AllowBaseInfoFilter = false;
            MainForm.Grid.AllowFilter = false;
        }

        /// <summary>
        /// Maps islend "0" to "9999999999" and "1" to "9999999998"; any other value yields an empty
        /// string.
        /// </summary>
        private string GetKtypeID()
        {
            string ktypeID = string.Empty; 
            string islend = this.PageParams.GetValue<string>("islend").ToUpper();
            switch (islend)
            {
                case "0":
                    ktypeID = "9999999999";
                    break;
                case "1":
                    ktypeID = "9999999998";
                    break;
            }
            return ktypeID;
        }

        /// <summary>
        /// Returns the same permission ids, 367 or 368, that the edit handlers check with EDIT, and
        /// 0 for any other islend. It skips ToUpper, which makes no difference for digit values.
        /// </summary>
        public override int Limit()
        {
            int ret;
            string islend = this.PageParams.GetValue<string>("islend");
            switch (islend)
            {
                case "0":
                    ret = 367;
                    break;
                case "1":
                    ret = 368;
                    break;
                default:
                    ret = 0;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Pairs the id from Limit with OperatorLimit.ALL.
        /// </summary>
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.ALL;
        }
    }
}
