/*
 * Builds the voucher entry page on top of GoodsPage. It replaces the inherited grid with summary,
 * account, detail-name, debit and credit columns, and hides the goods-bill controls it does not
 * use. Picking an account through either selector column fills the row's account and detail
 * fields. For four specific account ids it opens a modal partner picker through LoadBtype, which
 * Enter and double-click in the detail-name column can also open. MxNameChange sets MxNameChanged,
 * and DoSelectionBeforeChanged clears it when the selection moves, then fixes up or deletes the
 * row being left. On save, RebuildBillIndex fills the header and RebuildBillDetails turns each
 * row's debit or credit into one signed total, using the sign from GetAccountValue.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.BillRunner;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Bill;
using Carpa.Collections;
using Carpa.Silverlight;
using GraspControls;
using System.Windows.Controls;
using GProgressBar;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
using CarpaServer.Bill.Proxy;
using BillOpenState = CarpaServer.Common.Proxy.BillOpenState;
using BillSaveState = CarpaServer.Common.Proxy.BillSaveState;

namespace CarpaClient.Bill.AccountBill
{
    public class AccountBillPage : GoodsPage<AccountBillPageServiceProxy>
    {
        /// <summary>
        /// Set by MxNameChange when the detail-name cell of a non-empty row is edited.
        /// DoSelectionBeforeChanged reads and clears it, so the row clean-up it drives runs once
        /// per edit.
        /// </summary>
        private bool MxNameChanged = false;

        public override void Initialize()
        {
            base.Initialize();
            // All three handlers attach to the detail-name column. The Enter handler needs the
            // cast because EnterPress is declared on TextColumn.
            Form.Grid.FindColumn("mxname").Change += new EventHandler<ColumnChangeEventArgs>(MxNameChange);
            ((TextColumn)Form.Grid.FindColumn("mxname")).EnterPress += new EventHandler<TextColumnEnterPressEventArgs>(MxNameEnterPress);
            Form.Grid.FindColumn("mxname").DoubleClick += new EventHandler(MxnameDoubleClick);
        }

        /// <summary>
        /// 带有各种业务逻辑的各种单据对象
        /// </summary>
        protected override GoodsBill AdjectiveLogic
        {
            get
            {
                // Each read of this property builds a new AccountBill with a fresh
                // AccountBillModel.
                return new AccountBill(this, new AccountBillModel());
            }
        }

        /// <summary>
        /// 初始化标题
        /// </summary>
        protected override void InitTitle()
        {
            // The title and the account column headers in InitColumns both depend on
            // SysData.FINANCE. Initial focus goes to the Etype control.
            base.GoodsBill.FormTitle = SysData.FINANCE ? "会计凭证(业务)" : "会计凭证";
            base.GoodsBill.HelpItem = "会计凭证";
            Form.ActiveControl = "Etype";
            Form.Summary.IsTabStop = true;
            base.InitTitle();
        }

        /// <summary>
        /// 对网格的操作
        /// </summary>
        public override void InitColumns()
        {
            Form.Grid.AllowHideDSF = true;
            // Keys the grid configuration on the voucher type.
            Form.Grid.ConfigID = (int)VchModel.VchType;

            base.InitColumns();

            //开始名称增加
            Form.Grid.Columns.Clear();

            // The columns created by base.InitColumns are discarded, and this order is the display
            // order. The hidden mxatypeid and mxbtypeid columns carry the detail account id and
            // partner id, which the handlers and RebuildBillDetails read.
            AddColCon(BillColumn.MemoColumn("摘要", "comment", true, false), "Grid");      //摘要
            AddColCon(BillColumn.SelectAtypeColumnUserCode(SysData.FINANCE ? "业务科目编号" : "科目编号", 0, "atype", true), "Grid");         //科目编号
            AddColCon(BillColumn.SelectAtypeColumnName(SysData.FINANCE ? "业务科目全名" : "科目全名", 0, "atype"), "Grid");        //全名
            AddColCon(BillColumn.TextColumn("明细科目", "mxname", true, false, BasicType.String, FieldsList.None), "Grid");    //明细科目
            AddColCon(BillColumn.TotalColumn("借方", "debittotal", true, false, true), "Grid");         //借方
            AddColCon(BillColumn.TotalColumn("贷方", "lendertotal", true, false, true), "Grid");        //贷方
            AddColCon(BillColumn.TextColumn("fmxatypeid", "mxatypeid", false, true, BasicType.String, FieldsList.None), "Grid");   //明细科目
            AddColCon(BillColumn.TextColumn("fmxbtypeid", "mxbtypeid", false, true, BasicType.String, FieldsList.None), "Grid");   //明细科目
            AddColCon(BillColumn.BillREDColumn("红冲", "rowfontcolor", false, true), "Grid");
            // Supplies the ausercode and afullname selector columns that InitOther looks up by
            // name.
            AddColCon(BillColumn.AtypeXWBaseInfoColumn("", "ausercode,afullname", true), "Grid");

            //结束
            AddRightClickDcfColumn();
        }

        protected override void InitOther()
        {
            // Both columns are obtained with "as", so they are null if the column added in
            // InitColumns is missing.
            GraspXWSelectorColumn sedit = Form.Grid.Columns["ausercode"] as GraspXWSelectorColumn;
            GraspXWSelectorColumn sedit1 = Form.Grid.Columns["afullname"] as GraspXWSelectorColumn;

            sedit1.IsTabStop = false;

            // Both selector columns share the same handlers: TcSearch after Enter in the typed
            // search, and ATcSelectorSelected when a record is chosen in the picker form.
            foreach (GraspXWSelectorColumn edit in new GraspXWSelectorColumn[] { sedit, sedit1 })
            {
                (edit.Selector as GraspSelector).AfterEnterPress = TcSearch;

                edit.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(ATcSelectorSelected);
            }
        }

        public override void SetBillControlVisible()
        {
            base.SetBillControlVisible();
            //隐藏客户
            Form.Btype.IsVisible = false;
            Form.Ktype.IsVisible = false;
            Form.Dtype.IsVisible = false;

            Form.GatherDate.IsVisible = false;
            Form.BillType.IsVisible = false;
            Form.MoneyPanel.IsVisible = false;
            Form.VipCard.IsVisible = false;
            Form.CollectionProcess.IsVisible = false;
            Form.SaleOrder.IsVisible = false;
            Form.PtypeCodeSwith.IsVisible = false;
            Form.BtypeDetail.IsVisible = false;
            Form.AccountDetail.IsVisible = false;
            Form.BarCodeEntry.IsVisible = false;
            Form.BarCodePrint.IsVisible = false;
            Form.BarCodeSetting.IsVisible = false;
            Form.PtypeMerger.IsVisible = false;
            Form.BillImport.IsVisible = false;

            Form.PtypeCodeSwith.IsVisible = false;
            Form.PtypeDetail.IsVisible = false;
            Form.BtypeDetail.IsVisible = false;
            // The VIP panel container is shrunk to a 10-unit height rather than hidden.
            Form.VipPanelParent.Height = 10;
        }

        protected override void AddGridPopopMenu(IList<IHashObject> menus, bool isEnabled1, bool isEnabled, XWGrid grid)
        {
            base.AddGridPopopMenu(menus, isEnabled1, isEnabled, grid);
            // Adds save-as-draft on F8 and direct posting on F12. The last argument of the posting
            // item is false while the bill is in the NewStart open state.
            menus.Add(GridMenu.CreateMenu("存为草稿", Shortcut.F8, true, isEnabled));
            menus.Add(GridMenu.CreateMenu("直接过账", Shortcut.F12, false, GoodsBillState.BillOpenState != BillOpenState.NewStart));
        }

        protected override void DoSelectionBeforeChanged(object sender, System.EventArgs e)
        {
            // Runs before the grid selection moves, and decides what happens to the row being
            // left.
            IHashObject rowData = Form.Grid.SelectedRowData;

            if (rowData == null || rowData.Count == 0)
            {
                return;
            }

            string ausercode = rowData.GetValue<string>("ausercode", string.Empty);
            string afullname = rowData.GetValue<string>("afullname", string.Empty);

            string atypeid = rowData.GetValue<string>("mxatypeid", string.Empty);

            // A row with neither an account code nor a name is cleared rather than deleted.
            if (string.IsNullOrEmpty(ausercode) && string.IsNullOrEmpty(afullname))
            {
                Form.Grid.ClearSelectedRowData();
                return;
            }
            // When the detail name was not edited, a row with only one of code and name is
            // deleted. A row with both is left as it is.
            if (!MxNameChanged)
            {
                if (string.IsNullOrEmpty(ausercode) || string.IsNullOrEmpty(afullname))
                {
                    Form.Grid.DeleteSelectedRow();
                }
                return;
            }
            if (MxNameChanged)
            {
                // The flag is reset before any return, so the next row starts unmarked.
                MxNameChanged = false;

                // Without a detail account id nothing further is done.
                if (!string.IsNullOrEmpty(atypeid))
                {
                    // The detail name was emptied. For the four partner accounts the partner id is
                    // blanked and the row kept; for any other account the row is deleted.
                    if (string.IsNullOrEmpty(rowData.GetValue<string>("mxname", string.Empty)))
                    {
                        if (atypeid == "0000100005" || atypeid == "0000200001" || atypeid == "0000200005" || atypeid == "0000100009")
                        {
                            rowData["mxbtypeid"] = string.Empty;

                            Form.Grid.ModifySelectedRowData(rowData);
                        }
                        else
                        {
                            Form.Grid.DeleteSelectedRow();
                        }

                        return;
                    }

                    // The detail name is rebuilt from the cache, overwriting any free text typed
                    // into the cell. Partner accounts get the partner's full name, or an empty
                    // name if no partner is chosen. Other accounts get the detail account's full
                    // name.
                    if (atypeid == "0000100005" || atypeid == "0000200001" || atypeid == "0000200005" || atypeid == "0000100009")
                    {
                        if (string.IsNullOrEmpty(rowData.GetValue<string>("mxbtypeid", string.Empty)))
                        {
                            rowData["mxname"] = string.Empty;
                        }
                        else
                        {
                            rowData["mxname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", rowData.GetValue<string>("mxbtypeid", string.Empty), "bfullname");
                        }                      
                    }
                    else
                    {
                        rowData["mxname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("atype", atypeid, "afullname");
                    }

                    Form.Grid.ModifySelectedRowData(rowData);
                }
            }
        }

        private void MxNameEnterPress(object sender, TextColumnEnterPressEventArgs e)
        {
            // Enter opens the partner picker only for a partner account that has no partner yet. A
            // read-only grid ignores the key.
            if (Form.Grid.IsReadOnly)
            {
                return;
            }

            IHashObject rowData = Form.Grid.SelectedRowData;

            if (rowData == null || rowData.Count == 0)
            {
                return;
            }

            string atypeid = rowData.GetValue<string>("mxatypeid", string.Empty);

            if (string.IsNullOrEmpty(atypeid))
            {
                return;
            }

            if (atypeid == "0000100005" || atypeid == "0000200001" || atypeid == "0000200005" || atypeid == "0000100009")
            {
                if (string.IsNullOrEmpty(rowData.GetValue<string>("mxbtypeid", string.Empty)))
                {
                    LoadBtype(rowData);
                }
            }
        }

        private void MxNameChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = Form.Grid.SelectedRowData;

            if (rowData == null || rowData.Count == 0)
            {
                return;
            }

            MxNameChanged = true;
        }

        /// <summary>
        /// 双击明细名称可以查看客户信息
        /// </summary>
        private void MxnameDoubleClick(object sender, EventArgs e)
        {
            // Unlike Enter, a double-click reopens the picker even when a partner is already set,
            // so the partner can be changed.
            if (Form.Grid.IsReadOnly)
            {
                return;
            }

            IHashObject rowData = Form.Grid.SelectedRowData;

            if (rowData == null)
            {
                return;
            }

            string atypeid = rowData.GetValue<string>("mxatypeid", string.Empty);

            if (string.IsNullOrEmpty(atypeid))
            {
                return;
            }

            if (atypeid == "0000100005" || atypeid == "0000200001" || atypeid == "0000200005" || atypeid == "0000100009")
            {
                LoadBtype(rowData);
            }
        }

        private void TcSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            // The record chosen in the typed search becomes the row that is written back.
            IHashObjectList list = new Carpa.Collections.HashObjectList();
            list.Add(data);

            IHashObject rowData = list[0];
            string atypeid = rowData.GetValue<string>("atypeid", string.Empty);
            // Blocked accounts, and the single id rejected below, show a message and send focus
            // back to the detail-name column without changing the row.
            if (!AtypeCanUseIt(atypeid))
            {
                GraspMessageBox.Show("所选的科目不能在此使用！");
                Form.Grid.Columns["mxname"].Focus();
                return;
            }

            if (atypeid == "0000200006")
            {
                GraspMessageBox.Show("不能直接选择此科目开会计凭证！");
                Form.Grid.Columns["mxname"].Focus();
                return;
            }

            // mxatypeid always keeps the full selected id. For partner accounts atypeid is the
            // full id too, and the picker fills the detail name. Otherwise atypeid becomes the
            // first five characters, and code and name come from that parent, so a pick of
            // "0000300001" shows "00003" as the account and the pick's own full name as the
            // detail.
            rowData["mxatypeid"] = atypeid;

            if (atypeid == "0000100005" || atypeid == "0000200001" || atypeid == "0000200005" || atypeid == "0000100009")
            {
                rowData["atypeid"] = atypeid;
                LoadBtype(rowData);
            }
            else
            {
                rowData["mxname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("atype", atypeid, "afullname");
                rowData["atypeid"] = atypeid.Substring(0, 5);
                rowData["afullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("atype", atypeid.Substring(0, 5), "afullname");
                rowData["ausercode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("atype", atypeid.Substring(0, 5), "ausercode");

                rowData["mxbtypeid"] = string.Empty;
            }

            // Amounts are reset to zero on every new account pick.
            rowData["debittotal"] = 0;
            rowData["lendertotal"] = 0;

            IHashObjectList list1 = new Carpa.Collections.HashObjectList();
            list1.Add(rowData);

            // The single updated row is handed to LoopGoodsNumberRunner.Run together with the grid
            // and form.
            LoopGoodsNumberRunner.Run(Form.Grid, list1, Form, false);

            Form.Grid.Columns["mxname"].Focus();
        }

        private void ATcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Same flow as TcSearch, but for a pick made in the selector form. list[0] assumes the
            // form returned at least one row, and the form is closed before any rejection message.
            IHashObjectList list = (e.Form.Action as TcBasePageAction).ReturnRowDataList;

            IHashObject rowData = list[0];
            string atypeid = rowData.GetValue<string>("atypeid", string.Empty);

            if (!AtypeCanUseIt(atypeid))
            {
                e.Form.Close();
                GraspMessageBox.Show("所选的科目不能在此使用！");
                Form.Grid.Columns["mxname"].Focus();
                return;
            }

            if (atypeid == "0000200006")
            {
                e.Form.Close();
                // Unlike TcSearch, this message varies with SysData.FINANCE.
                GraspMessageBox.Show("不能直接选择此科目开" + (SysData.FINANCE ? "会计凭证！(业务)" : "会计凭证！"));
                Form.Grid.Columns["mxname"].Focus();
                return;
            }

            rowData["mxatypeid"] = atypeid;

            if (atypeid == "0000100005" || atypeid == "0000200001" || atypeid == "0000200005" || atypeid == "0000100009")
            {
                rowData["atypeid"] = atypeid;
                LoadBtype(rowData);
            }
            else
            {
                rowData["mxname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("atype", atypeid, "afullname");
                rowData["atypeid"] = atypeid.Substring(0, 5);
                rowData["afullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("atype", atypeid.Substring(0, 5), "afullname");
                rowData["ausercode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("atype", atypeid.Substring(0, 5), "ausercode");

                rowData["mxbtypeid"] = string.Empty;
            }

            rowData["debittotal"] = 0;
            rowData["lendertotal"] = 0;

            IHashObjectList rowDataList = new Carpa.Collections.HashObjectList();
            rowDataList.Add(rowData);

            LoopGoodsNumberRunner.Run(Form.Grid, rowDataList, Form, false);

            Form.Grid.Columns["mxname"].Focus();
        }

        private void LoadBtype(IHashObject data)
        {
            string atypeid = data.GetValue<string>("mxatypeid", string.Empty);

            GraspXWSelectorEdit shower;

            // Only the four partner accounts get a picker; any other id returns without doing
            // anything.
            if (atypeid == "0000100005" || atypeid == "0000200001" || atypeid == "0000200005" || atypeid == "0000100009")
            {
                TcBasePageAction action = new TcBasePageAction();
                shower = new GraspXWSelectorEdit();
                shower.TypeName = "btype";
                shower.ModeName = "btypecheck";

                action.Form.Tag = shower;
                // Page parameters start the partner browse at parent "00000" with base type "b"
                // and no filter.
                action.PageParams["filter"] = string.Empty;
                action.PageParams["basetype"] = "b";
                action.PageParams["parid"] = "00000";
                action.PageParams["flag"] = false;
                action.PageParams["havqty"] = false;
                action.PageParams["modename"] = "btype";
                action.PageParams["atypetype"] = 0;
                action.PageParams["ptypeid"] = string.Empty;

                action.ExecuteModal();
                // ExecuteModal is called first, and the Ok handler is attached afterwards.
                action.Form.Ok += (sender1, e1) =>
                {
                    IHashObjectList list = (action.Form.Action as TcBasePageAction).ReturnRowDataList;
                    // An empty selection leaves the row unchanged and the picker open.
                    if (list.Count == 0)
                    {
                        return;
                    }
                    // Copies the partner's full name and id into the row, pushes the row to the
                    // grid, closes the picker and refocuses the detail-name column.
                    data["mxname"] = list[0].GetValue<string>("bfullname", string.Empty);
                    data["mxbtypeid"] = list[0].GetValue<string>("btypeid", string.Empty);

                    IHashObjectList dataList = new Carpa.Collections.HashObjectList();
                    dataList.Add(data);
                    LoopGoodsNumberRunner.Run(Form.Grid, dataList, Form, false);
                    action.Form.Close();
                    Form.Grid.Columns["mxname"].Focus();
                };
            }
        }

        private bool AtypeCanUseIt(string atypeid)
        {
            // These exact ids are never allowed.
            if (atypeid == "0000100001" || atypeid == "0000100006"
                || atypeid == "0000200002" || atypeid == "0000500002"
                || atypeid == "000060000100001" || atypeid == "0000100011")
            {
                return false;
            }

            if (SysData.FixedMode == 1) //固定资产模块的科目不可以使用
            {
                // The length check keeps Substring from throwing on ids shorter than ten
                // characters. Any id with this prefix is rejected only when FixedMode is 1.
                if (atypeid.Length >= 10 && atypeid.Substring(0, 10) == "0000100002")
                    return false;
            }

            return true;

        }

        /// <summary>
        /// 重建单据的主表结构
        /// </summary>
        /// <param name="data">页面框架创建好的数据</param>
        /// <returns>重建后的主表结构</returns>
        public override IHashObject RebuildBillIndex(IHashObject data)
        {
            // Fills the header from VchModel and the form. The header's partner, warehouse and
            // account ids are left blank.
            IHashObject oldData = data.GetValue<IHashObject>("olddata");
            data["vchcode"] = VchModel.VchCode;
            data["modino"] = CarpaClient.UserInfo.UserID;
            // isretail is the integer value of olddata's lsretail when that value reads as "10",
            // and 0 otherwise.
            data["isretail"] = oldData.GetValue<string>("lsretail", "") == "10" ? oldData.GetValue<int>("lsretail", 10) : 0;
            data["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            data["number"] = VchModel.BillNumber;
            data["vchtype"] = VchModel.VchType;
            data["btypeid"] = string.Empty;
            data["etypeid"] = VchModel.EtypeID;
            data["ktypeid"] = string.Empty;
            data["ktypeid2"] = string.Empty;
            data["atypeid"] = string.Empty;
            data["ifcheck"] = string.Empty;
            data["checke"] = string.Empty;
            data["period"] = 0;
            data["accounte"] = string.Empty;

            // A new bill takes the current user as inputno, otherwise the stored InputNo. The
            // current user also replaces it when an existing voucher whose Draft is not 3 is
            // modified and SysCon.ModInputNo is on.
            string inputno = GoodsBillState.BillOpenState == BillOpenState.AddNew ? CarpaClient.UserInfo.UserID : VchModel.InputNo;
            if (VchModel.VchCode != 0 && VchModel.Draft != 3
                && SysCon.ModInputNo && GoodsBillState.BillSaveState == BillSaveState.Modify)
            {
                inputno = CarpaClient.UserInfo.UserID;
            }
            data["inputno"] = inputno;

            // 高级审核参数影响，计算高级审核标示
            AuditFinishValidate auditFinishValidate = new AuditFinishValidate(GoodsBill);
            // Multi-level audit applies when hightaudit is 1 and inputn exceeds 1. Levels 2 to
            // inputn are checked, and each passing level appends "P" plus its number. For example,
            // inputn 3 with level 2 passing and level 3 failing gives "P2" and sets HightAudit to
            // 0.
            if (HightAuditData.GetValue<int>("hightaudit", 0) == 1 && HightAuditData.GetValue<int>("inputn", 0) > 1)
            {
                string strInputno = "";
                bool isValid = true;
                for (int i = 2; i <= HightAuditData.GetValue<int>("inputn", 0); i++)
                {
                    if (auditFinishValidate.GetCheckResult(VchModel, i, "asc"))
                    {
                        strInputno = strInputno + "P" + i;
                    }
                    else
                    {
                        isValid = false;
                    }
                }
                Form.HightAuditFlag.Value = strInputno;
                data["inputno1"] = strInputno;
                Form.HightAudit.Value = isValid ? 1 : 0;
            }
            else
            {
                Form.HightAudit.Value = 0;
            }
            // postno is inputno for Draft 1 and the current user otherwise.
            data["postno"] = VchModel.Draft == 1 ? inputno : CarpaClient.UserInfo.UserID;
            data["draft"] = VchModel.Draft;
            data["redword"] = "F";
            data["attach"] = 0;
            data["billtype"] = 0;
            data["gatheringdate"] = string.Empty;
            data["projectid"] = string.Empty;
            data["vipcardid"] = Form.lblVipCardID.Value;
            data["vipdiscount"] = 0;  //会计凭证不需要会员功能
            data["defdiscount"] = 0;
            // The header total is the debit column sum only when Draft is 3, and 0 otherwise.
            data["total"] = VchModel.Draft == 3 ? FormatData.FormatTotal(Form.Grid.Columns["debittotal"].SummaryValue) : 0;
            data["invocetag"] = 0;
            data["isfull"] = 0;
            data["fromordercode"] = 0;
            data["feebtypeid"] = string.Empty;
            data["savecardid"] = 0;
            data["details"] = this.Form.Grid.SaveData();

            // An empty summary is replaced by ClientBillUtils.GetComment applied to the header
            // data.
            data["summary"] = data.GetValue<string>("summary", string.Empty) == string.Empty ? ClientBillUtils.GetComment(data) : data.GetValue<string>("summary", string.Empty);
            data["comment"] = Form.Mtype.Text;
            data["macaddress"] = CarpaClient.AppUtilsClient.MacAddress;
            // olddata is cleared after use so it is not carried in the saved header.
            data["olddata"] = null;

            return data;
        }

        /// <summary>
        /// 重建单据的子表结构
        /// </summary>
        /// <param name="detail">待重建的子表数据</param>
        /// <returns>重建后的子表数据结构</returns>
        public override IHashObject RebuildBillDetails(IHashObject detail)
        {
            detail = base.RebuildBillDetails(detail);
            IHashObject olddata = detail.GetValue<IHashObject>("olddata");

            // Each row becomes one signed amount. If the debit is effectively zero, the negated
            // credit is used, so debit 0 and credit 150 give -150.
            decimal debittotal = FormatData.GetHashObject<decimal>(olddata, "debittotal", 0);
            decimal lendertotal = FormatData.GetHashObject<decimal>(olddata, "lendertotal", 0);

            if (Math.Abs(debittotal) < 0.000000001m)
            {
                debittotal = -1 * lendertotal;
            }

            // The amount is multiplied by the account sign. For a "00002..." account, -150 becomes
            // 150. A parent not listed in GetAccountValue gives a total of 0.
            debittotal = FormatData.FormatTotal(debittotal * GetAccountValue(olddata.GetValue<string>("mxatypeid", string.Empty)));
            detail["vchcode"] = VchModel.VchCode;
            detail["usertype"] = 1;
            // The posting uses the detail account id and partner id from the hidden columns, not
            // the row's displayed atypeid.
            detail["atypeid"] = olddata.GetValue<string>("mxatypeid", string.Empty);
            detail["vchtype"] = VchModel.VchType;
            detail["btypeid"] = olddata.GetValue<string>("mxbtypeid", string.Empty);
            detail["etypeid"] = VchModel.EtypeID;
            detail["ktypeid"] = string.Empty;
            detail["dtypeid"] = string.Empty;
            detail["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            detail["total"] = debittotal;
            detail["comment"] = olddata.GetValue<string>("comment", string.Empty);
            
            detail["olddata"] = null;

            return detail;
        }

        private int GetAccountValue(string atypeid)
        {
            int value = 0;
            // Needs at least five characters, or Substring throws. Parents 00001, 00004 and 00006
            // give 1, parents 00002, 00003 and 00005 give -1, and any other parent gives 0.
            string atypeParid = atypeid.Substring(0, 5);
            switch (atypeParid)
            {
                case "00006":
                case "00004":
                case "00001":
                    value = 1;
                    break;
                case "00005":
                case "00003":
                case "00002":
                    value = -1;
                    break;
            }

            return value;
        }        
    }
}
