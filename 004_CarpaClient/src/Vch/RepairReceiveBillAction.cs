/****************************************** 
* 维修接件单表格操作行为文件 @新开发框架
*******************************************/
using System;
using System.Collections;
using System.Collections.Generic;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;

using CarpaClient.QP.Vch;
using CarpaClient.Plug;
using System.Windows.Browser;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using System.Linq;
using CarpaServer.Common.Proxy;
using CarpaClient.Utils;
using CarpaClient.Vch;

namespace CarpaClient.Vch {    
	/// <summary>
    /// 维修接件单表格操作行为 @新开发框架
    /// </summary>
    public class RepairReceiveBillAction :GoodsBillAction <RepairReceiveBillForm ,CarpaServer.Vch.Proxy.RepairReceiveBillServiceProxy> 
    {
        /// <summary>
        /// Hands the supplied form to the base action, so no form has to be loaded through
        /// CreateForm.
        /// </summary>
        public RepairReceiveBillAction (RepairReceiveBillForm form) : base (form)
        {
        }

        public RepairReceiveBillAction ()
        {
        }

        protected override RepairReceiveBillForm CreateForm ()
        {
            // Builds the bill form from the Vch/RepairReceiveBill.gaml layout.
            return GamlReader.LoadForm<RepairReceiveBillForm> ("Vch/RepairReceiveBill.gaml");
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize ()
        {
            base.Initialize ();
        }
        #region 业务方法
        #region  单据初始化

        /// <summary>
        /// Gives a new detail row its starting values: quantity 1, the first unit (isunittwo 0), no
        /// unit rate, serial tracking off and blank serial and unit names; ClearFullData below
        /// relies on a null unitrate to leave nqty empty.
        /// </summary>
        protected override void _initDetailData (IHashObject data)
        {
            data ["isunittwo"] = 0;
            data ["unitrate"] = null;
            data ["ifserial"] = 0;
            data ["serial"] = "";
            data ["unitone"] = "";
            data ["unittwo"] = "";
            data ["qty"] = 1;
        }
        #endregion

        #region 界面刷新
        /**
         * fpbo：查看时界面空间置灰处理
         **/
        public override void _refreshUI ()
        {
            RepairReceiveBillForm form = Form;

            /// -------------------------------------------------------
            /// 作为查看时设置单据界面为只读时，不检查传入参数中的
            /// 单据权限。
            /// -------------------------------------------------------
            String readonlyFlag = form.hdnGridReadOnly.Value.ToString ();
            // Only the exact text "1" makes the bill read-only; an empty or any other value keeps
            // it editable.
            bool enabled = readonlyFlag != "1";

            // Every header field, lookup, draft and message button here is switched together by
            // the same flag, so a control added to the form stays editable in view mode unless it
            // is added to this array.
            IControl[] enabledControls = new IControl[] {                
                    form .BillDate, 
                    form .BillCode , 
                    form .Employee, 
                    form .Subsite ,
                    form .Department, 
                    form .Btype, 
                    form .Stock , 
                    form .Explain ,
                    form .Comment ,
                    form .LinkMan ,    
                    form .LinkTel ,                                        
                    form .LinkAddr,
                    form.ShowHeadDetail,
                    form.UserCodeOrFullName,form.QueryFilter,form.QueryPtype,
                    form .btnSendMessage,form .LoadDraft,form .VaildataDraft,
                    form .VaildataSave,form .LoadDiyDraft, form.btnClose,form.Denominated};
            // btnClose is also in the array, so the next lines must run after this call to
            // override its state.
            BatchEnabled (enabledControls, enabled);

            // In view mode the grid is locked, the close button is re-enabled after the batch call
            // disabled it, and the audit control is shown; in edit mode all three are reversed.
            form.Grid.IsReadOnly = !enabled;
            form.btnClose.IsEnabled = !enabled;
            form.auditBill.IsVisible = !enabled;
        }
        #endregion

        #region 数据验证
        protected override bool doSaveCheck (CarpaClient.Vch.Bill data)
        {
            // The detail check runs only when the base save checks pass, because the &&
            // short-circuits.
            return base.doSaveCheck (data) && CheckDetailsData (data);
        }

        /** 
         * 检查数据
         * 多单位存在 但每一条辅单位信息无数量。也保存。
         * 或辅单位没有,数量不为空
         **/
        private bool CheckDetailsData (CarpaClient.Vch.Bill data)
        {
            // Quantity and unit-rate rules for the detail rows are delegated to
            // CursorControl.CheckQtyAndUnitrate, which receives both the bill data and the grid.
            return CursorControl.CheckQtyAndUnitrate (data, Form.Grid);
        }
        #endregion
        #endregion

        #region  单据事件处理
        #region 往来单位回调处理

        /// <summary>
        /// Sets up the employee selector for a grid cell before its popup opens, choosing the popup
        /// page by whether the user typed a new filter.
        /// </summary>
        public void doGetEtypeInit (object sender, SelectorButtonClickEventArgs e)
        {
            String filterStr = String.Empty;
            Galbenia.Windows.Controls.SelectorEdit edit = e.Edit;
            filterStr = edit.Text;
            // Typed text is used as a filter only when Enter was pressed and the text changed; a
            // button click or unchanged text sends an empty filter.
            if (!edit.IsEnterPressed || !edit.IsTextChanged)
            {
                filterStr = "";
            }
            edit.SelectorPageParams ["strflag"] = "E";
            edit.SelectorPageParams ["btypelx"] = "3";
            edit.SelectorPageParams ["durl"] = String.Empty;
            edit.SelectorPageParams ["filterstr"] = filterStr;

            edit.SelectorPageParams ["dbilltypeflag"] = 0;
            edit.SelectorPageParams ["hclear"] = "1";
            edit.SelectorPageParams ["tag"] = "del";
            // An empty filter opens the tree page for browsing, and a non-empty filter opens the
            // flat search page instead.
            String url = "~/Common/SearchOneTreeSingle.gaml";
            if (filterStr != "")
            {
                url = "~/Common/SearchOne.gaml";
            }
            edit.SelectorPage = url;

        }

        /// <summary>
        /// Handles Enter in the employee cell by looking up the typed text on the server before any
        /// popup is shown.
        /// </summary>
        public void doSelectEtypeEnterPress (object sender, SelectorEnterPressEventArgs e)
        {
            Galbenia.Windows.Controls.SelectorEdit edit = e.Edit;
            // Non-empty text that has not changed is treated as already resolved, so the event is
            // cancelled without a server call.
            if (edit.Text != "" && !edit.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            IHashObject d = new HashObject ();
            d ["FilterStr"] = edit.Text;
            IHashObject rd = Service.GetEtype (d);
            // A match writes efullname and etypeid into the selected row and cancels the event;
            // with no match the event stays uncancelled.
            if (rd != null)
            {
                // The sender must be a grid column, because the row to update is found through its
                // OwningGrid.
                DataGrid grid = (sender as Galbenia.Windows.Controls.Column).OwningGrid;
                IHashObject data = grid.SelectedRowData;
                data ["efullname"] = rd ["fullname"];
                data ["etypeid"] = rd ["typeid"];
                edit.Text = rd.GetValue<String> ("fullname");
                grid.ModifySelectedRowData (data);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 返回值选择数据方式加载回调处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEtypeSelected (object sender, SelectorSelectedEventArgs e)
        {
            // Copies the row picked in the popup's control named "grid" into the current row of
            // this bill's grid, mapping typeid to etypeid and fullname to efullname.
            Galbenia.Windows.Controls.Form form = e.Form;
            Galbenia.Windows.Controls.DataGrid grid = form.FindControl<Galbenia.Windows.Controls.DataGrid> ("grid");
            IHashObject selected = grid.SelectedRowData;
            IHashObject data = Form.Grid.SelectedRowData;
            data ["etypeid"] = selected ["typeid"];
            data ["efullname"] = selected ["fullname"];
            Form.Grid.ModifySelectedRowData (data);
        }
        #endregion

        #region 状况描述
        /// <summary>
        /// Prepares the fault-description picker, using the same Enter-and-changed rule as the
        /// employee selector to decide whether the typed text becomes the filter.
        /// </summary>
        public void doGetErrDesInit (object sender, SelectorButtonClickEventArgs e)
        {
            Galbenia.Windows.Controls.SelectorEdit edit = e.Edit;
            String url = "~/Vch/SelectErrDes.gaml";
            // The text is read before it is cleared on Enter below, so the filter keeps what was
            // typed even though the cell is emptied.
            String filterStr = e.Edit.Text;
            if (!edit.IsEnterPressed || !edit.IsTextChanged)
            {
                filterStr = "";
            }
            if (edit.IsEnterPressed)
                e.Edit.Text = string.Empty;
            edit.SelectorPageParams ["filterstr"] = filterStr;

            edit.SelectorPage = url;
        }

        /// <summary>
        /// Resolves a typed fault description on Enter, filling the row directly when the server
        /// returns exactly one match.
        /// </summary>
        public void doSelectErrDesEnterPress (object sender, SelectorEnterPressEventArgs e)
        {
            Galbenia.Windows.Controls.SelectorEdit edit = e.Edit;

            // Empty text cancels at once, so an empty cell never opens the picker from Enter.
            if (string.IsNullOrEmpty (edit.Text))
            {
                e.Cancel = true;
                return;
            }

            if (edit.Text != "" && !edit.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }

            DataGrid grid = (sender as Galbenia.Windows.Controls.Column).OwningGrid;
            IHashObject data = grid.SelectedRowData;
            HashObject d = new HashObject ();
            d ["filterstr"] = edit.Text;
            IList datas = Service.GetErrDes (d);

            // A null result returns without cancelling, so the event is left as it was.
            if (datas == null)
                return;
            // No matches cancel the event; exactly one match fills the row and cancels; two or
            // more leave the event uncancelled.
            if (datas.Count == 0)
            {
                e.Cancel = true;
                return;
            }
            else if (datas.Count == 1)
            {
                IHashObject rd = (IHashObject)datas [0];
                data ["errdes"] = rd ["errdes"];
                data ["errdeal"] = rd ["errdeal"];
                data ["expense"] = rd ["total"];
                // errdesid is blanked while errdes, errdeal and expense are copied from the match;
                // the server's total becomes the row's expense.
                data ["errdesid"] = string.Empty;
                edit.Text = rd.GetValue<String> ("errdes");
                grid.ModifySelectedRowData (data);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Merges every description picked in the SelectErrDes popup into the current row instead
        /// of replacing it, so repeated picks accumulate.
        /// </summary>
        public void doErrDesSelected (object sender, SelectorSelectedEventArgs e)
        {
            IHashObject data = Form.Grid.SelectedRowData;
            IList datas = ((e.Form.Action) as SelectErrDesAction).SelectedDatas;

            // Text fields are joined with ';' and expense is summed; e.g. a row holding "A" with
            // expense 10 plus picks B (total 5) and C (total 3) ends as "A;B;C" with expense 18.
            foreach (IHashObject rd in datas)
            {
                data ["errdes"] = string.IsNullOrEmpty (data.GetValue<String> ("errdes")) ? rd ["errdes"] : string.Format ("{0};{1}", data.GetValue<String> ("errdes"), rd ["errdes"]);
                data ["expense"] = data.GetValue<decimal> ("expense") + rd.GetValue<decimal> ("total");
                data ["errdeal"] = string.IsNullOrEmpty (data.GetValue<String> ("errdeal")) ? rd ["errdeal"] : string.Format ("{0};{1}", data.GetValue<String> ("errdeal"), rd ["errdeal"]);
              
            }
            // The grid shows the merged values only after ModifySelectedRowData writes the row
            // back.
            Form.Grid.ModifySelectedRowData (data);
        }
        #endregion
        #region 文件管理
        /// <summary>
        /// Opens the attachment dialog for this bill, keyed by bill type, bill number id and the
        /// pack's bill GUID, and passes the form's read-only flag along.
        /// </summary>
        public void DoUpFile(object sender, EventArgs e)
        {
            // Does nothing unless the upload button is both visible and enabled.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled)
                return;
            IHashObject data1 = new HashObject();
            data1["readonly"] = Form.hdnGridReadOnly.Value.ToString();

            data1["billtype"] = Form.BillType.Value;
            data1["billindextype"] = 0;
            data1["billnumberid"] = Form.BillNumberId.Value;
            data1["guid"] = Pack.BillGuid;
            QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            data1.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // On OK the attachment popup is cleared; only when the upload reports a count above 0
            // is the form marked changed and the popup rebuilt in ViewFile state.
            upAction.Form.Ok += (s1,e1)=>{
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject ups = upAction.GetUpData;
                if (ups.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.ViewFile);
                }
            };
        }
        #endregion

        #region 导入

        /// <summary>
        /// Runs the repair-receive import and appends the imported rows to the grid, using user id
        /// and the code "165" to key the staging data on the server.
        /// </summary>
        public void doImport (object sender, EventArgs e)
        {
            String uid = UserInfo.UserID + "я" + "165";
            // Staged rows left by an earlier import are deleted first, so ShowImportInfo returns
            // only what this run produced.
            Service.DeleteImportInfo (UserInfo.UserID, "165");
            CommonUtils.RunImport (uid, "维修接件单.xml", Form.acReport);
            IList resultDatas = Service.ShowImportInfo (UserInfo.UserID, "165");

            if (resultDatas.Count > 0)
            {
                // Existing grid rows are kept; imported rows are added after them, each with its
                // etypeid blanked.
                IList items = Form.Grid.SaveData ();
                for (int i = 0, j = resultDatas.Count; i < j; i++)
                {
                    IHashObject itemData = (HashObject)resultDatas [i];
                    itemData ["etypeid"] = "";
                    items.Add (itemData);
                }
                // When any rows were imported, the header stock is cleared and the staged data is
                // deleted again; with no imported rows neither happens.
                Form.Stock.Value = "";
                Form.Stock.Text = "";
                Form.Grid.DataSource = items;
                Service.DeleteImportInfo (UserInfo.UserID, "165");
            }
        }
        #endregion
        #region 汇率回调
        /// <summary>
        /// Copies the selected currency's rate, trimmed, into the exchange-rate box, and leaves it
        /// unchanged when no currency is selected.
        /// </summary>
        public void CurrencyChange (object sender, EventArgs e)
        {
            IHashObject selected = (IHashObject)Form.Currency.SelectedItem;
            if (selected != null)
            {
                Form.ExchangeRate.Text = selected["rate"].ToString().Trim();
            }
        }
        #endregion

        #region 数据清理

        /// <summary>
        /// After the base clearing, recomputes the second-unit quantity nqty from qty and unitrate.
        /// </summary>
        public override void ClearFullData (IHashObject newData, IHashObject fullData)
        {
            base.ClearFullData (newData, fullData);
            // Without a qty the method returns early and nqty is left as the base call set it.
            if (fullData.GetValue<decimal?> ("qty") == null) {
                return;
            }
            // A missing or zero unit rate reads as 0 and sets nqty to null, so the division is
            // never reached with a zero rate.
            if (fullData.GetValue<decimal?> ("unitrate", 0) == 0)
            {
                fullData ["nqty"] = null;
            }
            else
            {
                // nqty is qty divided by unitrate, rounded to the configured quantity digits; e.g.
                // qty 12 and unitrate 5 give 2.4, stored as 2.40 when two quantity digits are
                // configured.
                fullData ["nqty"] = Math.roundTo(fullData.GetValue<decimal?>("qty") / fullData.GetValue<decimal?>("unitrate"), DigitConfig.GetRountDigit(DigitType.Qty));
            }
        }
        #endregion
        #endregion

        #region 弹出窗口绑定的业务事件

        /// <summary>
        /// 引单
        /// fpbo: 由于业务原因要求来往单位必须和结算银行的往来单位相同
        /// 做法：首先加载最近使用的业务单据供选择，而加载详细信息时判断来往单位是否包含业务单据的来往单位，若包含，则允许加载，若不包含则提示类似与doNewEmployee的处理
        /// 添加来往单位带出分支机构处理
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">系统调用事件处理程序时传递的事件对象</param>
        public void doLoadSale(object sender, System.EventArgs e)
        {
            // Opens the sale-bill picker seeded with the current header values, then adds the
            // picked rows to the grid and fills the header from them.
            Galbenia.Windows.Controls.Form form = Pack.Form;
            object data = form.DataSource;
            object dataBillType = Pack.BillTypeEdit.Value;
            object Subsite = Pack.Subsite.Value;
            // UIUtils.CheckError receives the condition that no subsite is set, with a message
            // asking for one, before the picker is built.
            UIUtils.CheckError( Subsite == null || Subsite == "", "请输入分支机构！");
            SelectSaleBillAction action = ObjectFactory.Create<SelectSaleBillAction>(typeof(SelectSaleBillAction));
            HashObject arg = new HashObject();
            arg.Add("billType", dataBillType);
            /// --------------------------------------
            /// 修改目的 ：带入的未完成通知单是本分支机构的已完成通知单，这样无法与之关联。
            /// --------------------------------------
            arg.Add("stypeiddata", Subsite);
            arg.Add("sfullnamedata", Pack.Subsite.Text);
            arg.Add("dealbtypeid", Pack.Btype.Value);
            arg.Add("dealbfullname", Pack.Btype.Text);
            arg.Add("btypeid", Pack.Denominated.Value);
            arg.Add("bfullname", Pack.Denominated.Text);
            arg.Add("dtypeid", Pack.Department.Value);
            arg.Add("dfullname", Pack.Department.Text);
            arg.Add("etypeid", Pack.Employee.Value);
            arg.Add("efullname", Pack.Employee.Text);
            if (Pack.Currency != null)
            {
                // flag is true unless the grid is explicitly marked read-only with "1".
                Boolean flag = (Pack.hdnGridReadOnly == null || Pack.hdnGridReadOnly.Value == null || Pack.hdnGridReadOnly.Value.ToString() != "1");
                arg.Add("cid", Pack.Currency.Value);
                arg.Add("fullname", Pack.Currency.Text);
                // The picker's currency is sent as fixed ("1") when the header currency is
                // read-only in an editable bill, or when foreign currency is turned off.
                arg.Add("cidisreadonly", (Pack.Currency.IsReadOnly && flag) || !SysData.IsForeignCurrency ? "1" : "0");
            }
            else
            {
                // A form without a currency control tells the picker so through cidnotexist
                // instead of sending currency fields.
                arg.Add("cidnotexist", "1");
            }
            arg.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += (obj, cancel) =>
            {
                // Each picked row is appended whether or not it matches; fullnameList only gathers
                // the rows whose settlement and deposit unit names equal the first row's.
                IList list = action.selectedData;
                //客户名称
                IHashObjectList fullnameList = new HashObjectList();
                foreach (IHashObject rd in list)
                {
                    if (fullnameList.Count > 0)
                    {
                        IHashObject firstrd = fullnameList[0];
                        if (firstrd.GetValue<string>("dealbtypefullname") == rd.GetValue<string>("dealbtypefullname")
                            && firstrd.GetValue<string>("btypefullname") == rd.GetValue<string>("btypefullname")
                            )
                        {
                            fullnameList.Add(rd);
                        }
                    }
                    else
                    {
                        fullnameList.Add(rd);
                    }

                    // Every imported row starts at quantity 1 and is recalculated through
                    // GridCalcRunner.QtyChange; a row without nunit then has unitrate and nqty
                    // cleared.
                    rd["qty"] = 1;
                    GridCalcRunner.QtyChange(rd);
                    if (rd.GetValue<string>("nunit") == null)
                    {
                        rd["unitrate"] = null;
                        rd["nqty"] = null;
                    }
                    Pack.Grid.AppendRowData(rd);
                }
                // If any row's units differ from the first row's, only the subsite is taken into
                // the header; if all agree, the subsite, deposit unit and settlement unit are
                // taken from the first row.
                if (fullnameList.Count != list.Count)
                {
                    // The count check skips the header update when nothing was picked.
                    if (list.Count > 0)
                    {
                        var temSourcebtyperd = fullnameList[0];
                        Pack.Subsite.Value = temSourcebtyperd["stypeid"];
                        Pack.Subsite.Text = temSourcebtyperd["sfullname"].ToString();
                        // Each header change is also written through DataController into the
                        // control's DisplayField, so the bound data matches the displayed text.
                        Form.DataController.SetValue(Pack.Subsite.DisplayField, temSourcebtyperd["sfullname"].ToString());
                    }
                }
                else
                {
                    //定金单位和往来单位，将它带入到单头
                    if (list.Count > 0)
                    {
                        var temSourcebtyperd = fullnameList[0];
                        Pack.Subsite.Value = temSourcebtyperd["stypeid"];//客户名称
                        Pack.Subsite.Text = temSourcebtyperd["sfullname"].ToString();
                        Form.DataController.SetValue(Pack.Subsite.DisplayField, temSourcebtyperd["sfullname"].ToString());
                        Pack.Denominated.Value = temSourcebtyperd["btypeid"].ToString();
                        Pack.Denominated.Text = temSourcebtyperd["btypefullname"].ToString();
                        Form.DataController.SetValue(Pack.Denominated.DisplayField, temSourcebtyperd["btypefullname"].ToString());
                        Pack.Btype.Value = temSourcebtyperd["dealbtypeid"].ToString();
                        Pack.Btype.Text = temSourcebtyperd["dealbtypefullname"].ToString();
                        Form.DataController.SetValue(Pack.Btype.DisplayField, temSourcebtyperd["dealbtypefullname"].ToString());
                    }
                }
                //取得新单据编号
                IHashObject newBillCode = Service.GetNewBillCode(form.SaveData());
                Form.BillCode.Value = newBillCode["billcode"];
            };
        }

        #endregion
    }
}
