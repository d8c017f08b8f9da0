/*
 * Drives the opening-balance entry screen for the teller module. It keeps three selectors (branch
 * stype, business type buid and currency cid) and reloads the grid from the service whenever one
 * of them changes. The old* form fields remember the selection the grid was loaded for, so a
 * selector change made while ischang is set posts the edited rows under the previous keys before
 * the grid is refilled. ChangeGrilColumnVisible sets column visibility and button state, and
 * refgriddata fetches rows asynchronously and decides in its callback whether the grid stays
 * editable. The other handlers open related pages with PageParams built from the current
 * selection, or run imports and balance checks through the service proxy.
 */
namespace CarpaClient.Teller
{
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Carpa.Collections;
    using System;
    using System.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using System.Collections.Generic;
    using System.Collections;
    using CarpaClient.Plug;
    using Carpa.Net;
    using CarpaServer.Teller.Proxy;

    /// <summary>
    ///模    块：期初数据录入     
    ///描    述：实现期初数据录入的各项功能。
    /// </summary>
    public class TeIniDataEntryAction : ReportBasePager<TeIniDataEntryForm, TeIniDataEntryServiceProxy>
    {
        /// <summary>  
        /// 标志列表是否改变过 
        /// </summary>
        private bool ischang = false;

        /// <summary>  
        /// 是否点击过保存  
        /// </summary>
        private bool ClickSave = false;

        /// <summary>  
        /// 构造方法
        /// </summary>
        public TeIniDataEntryAction(TeIniDataEntryForm form) : base(form) { }
        /// <summary>
        /// Parameterless constructor. The form-taking overload hands an existing form to the base,
        /// while CreateForm builds one from its gaml layout.
        /// </summary>
        public TeIniDataEntryAction()
        {
        }
        /// <summary>
        /// The type argument must match the form type that the base pager is generic over.
        /// </summary>
        protected override TeIniDataEntryForm CreateForm()
        {
            return GamlReader.LoadForm<TeIniDataEntryForm>("Teller/TeIniDataEntry.gaml");
        }

        /// <summary>  
        /// 初始化方法 
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // An empty start-period value means no opening period is configured. For one
            // produceName value the screen shows a message and closes. In every case the branch
            // selector's display and data fields are cleared in the form's data controller.
            if (Form.sfperiod.Value.ToString() == "")
            {
                if (AppUtilsClient.produceName == "V3")
                {
                    MessageBox.Show("未设置启用期间，无法录入初始数据");
                    Form.Close();
                }
                Form.stype.Form.DataController.SetValue(Form.stype.DisplayField, "");
                Form.stype.Form.DataController.SetValue(Form.stype.DataField, "");
            }
            // Snapshot the current branch, currency and business type into the old* fields. save()
            // uses these keys when it is triggered by a selector change rather than by the Save
            // button.
            Form.oldStype.Value = Form.stype.Value;
            Form.oldCid.Value = Form.cid.Value;
            Form.oldBuid.Value = Form.buid.Value;
            // Columns and buttons are set before the asynchronous grid load, so the layout already
            // matches the buid selection when the rows arrive.
            ChangeGrilColumnVisible();
            refgriddata();
            // Checking against the general ledger is allowed only for the combined base-currency
            // entry, or when the account set does not use foreign currency.
            Form.btnCheck.IsEnabled = Form.cid.Text == "综合本位币" || !SysData.IsForeignCurrency;
            // Transit buttons are tied to business type codes: bank transit only for buid "2",
            // business transit only for buid "3".
            Form.btnBankTransit.IsEnabled = Form.buid.Value.ToString() == "2";
            Form.btnBussTransit.IsEnabled = Form.buid.Value.ToString() == "3";
            Form.btnImportBalance.IsEnabled = Form.btnModify.IsEnabled;//引入总账余额和修改权限一致
            // The two import buttons are mutually exclusive by visibility: buid "3" shows the
            // bank-data import, and any other value shows the ledger-balance import.
            Form.btnImportBalance.IsVisible = Form.buid.Value.ToString() != "3";
            Form.btnImportBankData.IsEnabled = Form.btnModify.IsEnabled;//引入银行存款数据和修改权限一致
            Form.btnImportBankData.IsVisible = Form.buid.Value.ToString() == "3";
        }

        /// <summary>    
        /// Excel 的权限
        /// </summary>
        public override bool ExportLimit()
        {
            // The export permission is answered from the Limit flag rather than computed here.
            return Limit.LIMIT_TELLER_INIDATA_EXPORT;
        }
        /// <summary>    
        /// 打印的权限
        /// </summary>
        public override bool PrintLimit()
        {
            // The print permission is likewise read straight from Limit.
            return Limit.LIMIT_TELLER_INIDATA_PRINT;
        }

        /// <summary>
        /// 分支机构改变重载
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件参数</param>
        internal void doStypeChange(object sender, EventArgs e)
        {
            
            // Ignore the event while the branch selector is empty, for example after the rejection
            // branch below clears the branch text.
            if (Form.stype.Text == "")
                return;
            //在分录为编辑的状态下分录发生改变调用保存动作
            if (ischang)
                save();
            //重数据库取启用期间分支机构是否启用字段判

            Service.GetStartFperiod((Form.stype.Value).ToString(), revalues =>
            {
                // A branch counts as not started when the service returns nothing, or when sfyear
                // is empty or "0". In that case the selection, period text and stypeisuse flag are
                // reset, a message chosen by produceName is shown and the grid is emptied.
                if (revalues == null || string.IsNullOrEmpty(revalues.GetValue("sfyear", "")) || revalues.GetValue("sfyear", "") == "0")
                {
                    Form.stype.Form.DataController.SetValue(Form.stype.DisplayField, "");
                    Form.stype.Form.DataController.SetValue(Form.stype.DataField, "");
                    Form.fperiod.Text = "";
                    Form.stype.Text = "";
                    Form.stypeisuse.Value = 0;
                    if (AppUtilsClient.produceName == "A8")
                        MessageBox.Show("该分支机构未设置启用期间，请重新选择");
                    else
                        MessageBox.Show("未设置启用期间，请确认！");
                    Form.grid.Clear();
                }
                else
                {
                    // Only an accepted branch becomes the new oldStype, so a later
                    // change-triggered save posts to this branch.
                    Form.oldStype.Value = Form.stype.Value;
                    // Period text is year and period joined by a dash; for example sfyear 5 and
                    // sfperiod 3 give "5-3".
                    Form.fperiod.Text = revalues.GetValue<string>("sfyear") + "-" + revalues.GetValue<string>("sfperiod");
                    // stypeisuse holds the isuse value. Other methods compare its text with "1" to
                    // treat the branch as finished with initialisation.
                    Form.stypeisuse.Value = revalues.GetValue<string>("isuse");
                    Form.sfperiod.Value = revalues.GetValue<string>("sfperiod");
                    // Modify and Save are disabled once isuse is true. ChangeGrilColumnVisible
                    // later recomputes both, adding the permission and currency conditions.
                    Form.btnModify.IsEnabled = !revalues.GetValue<bool>("isuse");
                    Form.btnSave.IsEnabled = !revalues.GetValue<bool>("isuse");
                    Form.btnCheck.IsEnabled = Form.cid.Text == "综合本位币" || !SysData.IsForeignCurrency;
                    Form.btnImportBalance.IsEnabled = Form.btnModify.IsEnabled;//引入总账余额和修改权限一致
                    Form.btnImportBalance.IsVisible = Form.buid.Value.ToString() != "3";
                    Form.btnImportBankData.IsEnabled = Form.btnModify.IsEnabled;//引入银行存款数据和修改权限一致
                    Form.btnImportBankData.IsVisible = Form.buid.Value.ToString() == "3";
                    // The grid reloads only when all three selectors have text. Otherwise the
                    // period info is updated but the grid is left as it is.
                    if (Form.stype.Text == "" || Form.buid.Text == "" || Form.cid.Text == "")
                        return;
                    ChangeGrilColumnVisible();
                    refgriddata();
                }
            });
                 
        }

        /// <summary>
        /// 币种改变重载
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件参数</param>
        internal void doChangeCid(object sender, EventArgs e)
        {
            // This is recomputed before the completeness check, so the check button follows the
            // currency even when the grid will not reload.
            Form.btnCheck.IsEnabled = Form.cid.Text == "综合本位币" || !SysData.IsForeignCurrency;
            if (Form.stype.Text == "" || Form.buid.Text == "" || Form.cid.Text == "")
                return;
            //在分录为编辑的状态下分录发生改变调用保存动作
            if (ischang)
                save();
            // oldCid is updated only after any pending save, because that save still needs the
            // previous currency to address the rows it posts.
            Form.oldCid.Value = Form.cid.Value;
            ChangeGrilColumnVisible();
            refgriddata();


        }
        /// <summary>    
        ///  业务类型发生变化函数
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件参数</param>
        internal void doChangeBuid(object sender, EventArgs e)
        {
            if (Form.stype.Text == "" || Form.buid.Text == "" || Form.cid.Text == "")
                return;
            //在分录为编辑的状态下分录发生改变调用保存动作
            if (ischang)
                save();
            // oldBuid is likewise updated after the pending save. Here the reload request is
            // issued before the column layout changes, the reverse of the order in the other
            // handlers.
            Form.oldBuid.Value = Form.buid.Value;
            refgriddata();
            ChangeGrilColumnVisible();
            Form.btnBankTransit.IsEnabled = Form.buid.Value.ToString() == "2";
            Form.btnBussTransit.IsEnabled = Form.buid.Value.ToString() == "3";
            // The total-adjust control is disabled when the business type's text is the cash
            // entry.
            Form.totalchange.IsEnabled = Form.buid.Text != "现金";
            Form.btnImportBalance.IsEnabled = Form.btnModify.IsEnabled;//引入总账余额和修改权限一致
            Form.btnImportBalance.IsVisible = Form.buid.Value.ToString() != "3";
            Form.btnImportBankData.IsEnabled = Form.btnModify.IsEnabled;//引入银行存款数据和修改权限一致
            Form.btnImportBankData.IsVisible = Form.buid.Value.ToString() == "3";
        }

        /// <summary>  
        /// 根据业务类型币种分支机构等条件改变GRID显示的列
        /// </summary>
        private void ChangeGrilColumnVisible()
        {
            // Business type "1" shows the account columns atypeid and afullname. Every other type
            // shows the bank-account columns and the transit debit, credit and balance columns
            // instead.
            Form.grid.FindColumn("atypeid").IsVisible = Form.buid.Value.ToString() == "1";
            Form.grid.FindColumn("afullname").IsVisible = Form.buid.Value.ToString() == "1";
            Form.grid.FindColumn("acusercode").IsVisible = Form.buid.Value.ToString() != "1";
            Form.grid.FindColumn("acfullname").IsVisible = Form.buid.Value.ToString() != "1";
            Form.grid.FindColumn("acnumber").IsVisible = Form.buid.Value.ToString() != "1";
            Form.grid.FindColumn("acatypefullname").IsVisible = Form.buid.Value.ToString() != "1";
            Form.grid.FindColumn("tfdebit").IsVisible = Form.buid.Value.ToString() != "1";
            Form.grid.FindColumn("tfcredit").IsVisible = Form.buid.Value.ToString() != "1";
            Form.grid.FindColumn("tinitbalance").IsVisible = Form.buid.Value.ToString() != "1";

            // Transit debit and credit columns are read-only for every business type.
            Form.grid.FindColumn("tfdebit").IsReadOnly = true;
            Form.grid.FindColumn("tfcredit").IsReadOnly = true;
            // Modify and Save both require four things: a currency other than the combined base
            // currency, the modify permission, a branch whose stypeisuse is not "1", and
            // SysData.IfValidateAccount.
            Form.btnModify.IsEnabled = Form.cid.Text != "综合本位币" && Limit.LIMIT_TELLER_INIDATA_MODIFY && Form.stypeisuse.Value.ToString() != "1" && SysData.IfValidateAccount;
            Form.btnSave.IsEnabled = Form.cid.Text != "综合本位币" && Limit.LIMIT_TELLER_INIDATA_MODIFY && Form.stypeisuse.Value.ToString() != "1" && SysData.IfValidateAccount;
            Form.btnImportBalance.IsEnabled = Form.btnModify.IsEnabled;//引入总账余额和修改权限一致
            Form.btnImportBalance.IsVisible = Form.buid.Value.ToString() != "3";
            Form.btnImportBankData.IsEnabled = Form.btnModify.IsEnabled;//引入银行存款数据和修改权限一致
            Form.btnImportBankData.IsVisible = Form.buid.Value.ToString() == "3";
        }

        /// <summary>   
        /// 改变网格的显示内容函数
        /// </summary>
        private void refgriddata()
        {

            // Rows are requested by branch, business type and currency, the same three keys save()
            // posts with.
            IHashObject condition = new HashObject();
            condition["stypeid"] = Form.stype.Value;
            condition["buid"] = Form.buid.Value;
            condition["cid"] = Form.cid.Value;
            // The grid is made editable before the request, and the callback may lock it again.
            Form.grid.IsReadOnly = false;
            Service.GetGridDataSoure(condition, result =>
            {
                // Only the first row is inspected. If it has an fdebit key, or the branch's
                // stypeisuse is "1", the whole grid becomes read-only. Otherwise the balance box
                // is refreshed from the selected row. An empty result leaves the grid editable and
                // the box untouched.
                Form.grid.DataSource = result;
                foreach (IHashObject item in result)
                {
                    if (item.ContainsKey("fdebit") || Form.stypeisuse.Value.ToString() == "1")
                    {
                        Form.grid.IsReadOnly = true;
                        break;
                    }
                    else
                    {
                        doRowChange(null, null);
                        break;
                    }
                }

            });
        }

        /// <summary>  
        /// 保存动作函数
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件参数</param>
        internal void doSave(object sender, EventArgs e)
        {
            // ClickSave is raised only around the save() call, which makes save() post under the
            // currently selected keys. A save triggered by a selector change leaves it false and
            // uses the old* keys.
            ClickSave = true;
            save();
            ClickSave = false;
        }

        /// <summary>   
        /// 保存前检查函数
        /// </summary>
        private void checkbeforesave()
        {
            // All three selectors must be chosen, and the grid must yield at least one row from
            // SaveData.
            UIUtils.CheckError(Form.stype.Text == "", "请选择分支机构");
            UIUtils.CheckError(Form.buid.Text == "", "请选择业务类型");
            UIUtils.CheckError(Form.cid.Text == "", "请选择币种");
            IList alldata = Form.grid.SaveData();
            UIUtils.CheckError(alldata == null || alldata.Count == 0, "请录入期初数据");
        }

        /// <summary>   
        /// 保存函数
        /// </summary>
        private void save()
        {
            checkbeforesave();
            IHashObject conditions = new HashObject();
            // Example: the user edits rows for branch A, then picks branch B. doStypeChange then
            // calls save() with ClickSave false, so the rows go to oldStype A, not to B.
            if (ClickSave)
            {
                conditions["stypeid"] = Form.stype.Value;
                conditions["buid"] = Form.buid.Value;
                conditions["cid"] = Form.cid.Value;
            }
            else
            {
                conditions["stypeid"] = Form.oldStype.Value;
                conditions["buid"] = Form.oldBuid.Value;
                conditions["cid"] = Form.oldCid.Value;
            }
            // Rows are gathered again after the checks; checkbeforesave has already called
            // SaveData once.
            IList griddata = Form.grid.SaveData();
            conditions["grid"] = griddata;
            Service.savedata(conditions, revlaue =>
            {
                // The dirty flag is cleared on every reply. An empty string means success. Any
                // other text is shown, and the form closes once that message is dismissed.
                ischang = false;
                if (revlaue == "")
                {
                    MessageBox.Show("保存成功！");
                }
                else
                {
                    MessageBox.Show(revlaue, () =>
                    {
                        Form.Close();
                    });
                }

            });

        }
        /// <summary>  
        /// 标志网格数据发生了改变重载
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件参数</param>
        internal void doChangeGrid(object sender, EventArgs e)
        {
            // Any grid edit marks the data dirty, so the next selector change posts it before
            // reloading.
            ischang = true;
        }

        /// <summary>  
        /// 修改动作函数
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件参数</param>
        internal void doModify(object sender, EventArgs e)
        {
            // Both produceName variants refuse to modify a branch whose stypeisuse is "1"; they
            // differ only in the message.
            UIUtils.CheckError(AppUtilsClient.produceName == "A8" && Form.stypeisuse.Value.ToString() == "1", "该分支机构已经结束初始化不能修改数据！");
            UIUtils.CheckError(AppUtilsClient.produceName == "V3" && Form.stypeisuse.Value.ToString() == "1", "已经结束初始化不能修改数据！");
            // Unlocks the grid, but fdebit and fcredit stay locked when sfperiod equals "1". The
            // balance box is then refreshed for the selected row.
            Form.grid.IsReadOnly = false;
            Form.grid.FindColumn("fdebit").IsReadOnly = Form.sfperiod.Value.ToString() == "1";
            Form.grid.FindColumn("fcredit").IsReadOnly = Form.sfperiod.Value.ToString() == "1";
            doRowChange(null, null);
        }


        /// <summary>  
        /// 行变化事件
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件参数</param>
        internal void doRowChange(object sender, EventArgs e)
        {
            // The balance box is left untouched until all three selectors are chosen.
            if (Form.stype.Text == "" || Form.buid.Text == "" || Form.cid.Text == "")
                return;
            // The box shows the selected row's initbalance to two decimals, or 0.00 with no
            // selection; for example 1234.5 shows as 1234.50.
            IHashObject revlaue = Form.grid.SelectedRowData;
            if (revlaue == null || revlaue.Count == 0)
            {
                Form.actotal.Text = "0.00";
            }
            else
                Form.actotal.Text = revlaue.GetValue<decimal>("initbalance").ToString("0.00");
        }

        /// <summary>  
        /// 改变分录后 更改余额
        /// </summary>
        /// <param name="sender">发生对象</param>
        /// <param name="e">事件参数</param>
        internal void doChangetini(object sender, ColumnChangeEventArgs e)
        {
            // Recomputes tinitbalance for the selected row, counting missing values as 0. For buid
            // "2" it is initbalance + tfdebit - tfcredit, for example 100 + 30 - 10 = 120. For
            // buid "3" it is initbalance + tfcredit - tfdebit, so the same row gives 80. Other
            // types write the row back unchanged.
            IHashObject revlaue = Form.grid.SelectedRowData;
            if (revlaue == null || revlaue.Count == 0)
                return;
            else
            {
                //期初未达的
                if (Form.buid.Value.ToString() == "2")
                    revlaue["tinitbalance"] = revlaue.GetValue<decimal>("initbalance", 0) + revlaue.GetValue<decimal>("tfdebit", 0) - revlaue.GetValue<decimal>("tfcredit", 0);
                //业务平衡的
                if (Form.buid.Value.ToString() == "3")
                    revlaue["tinitbalance"] = revlaue.GetValue<decimal>("initbalance", 0) + revlaue.GetValue<decimal>("tfcredit", 0) - revlaue.GetValue<decimal>("tfdebit", 0);
                // The row is written back to the grid before the balance box reads the selection
                // again.
                Form.grid.ModifySelectedRowData(revlaue);
                doRowChange(null, null);
            }
        }
        /// <summary>  
        /// 手工调整单
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件参数</param>
        internal void doTotal(object sender, EventArgs e)
        {
            // Opens the balance adjustment list for the branch's opening period. It passes typeid
            // -1 and isinit 1 as given, with an empty bankid.
            string stypeid = Form.stype.Value.ToString();

            IHashObject reqvalues = new HashObject();
            reqvalues["typeid"] = -1;
            reqvalues["isinit"] = 1;
            // Synchronous service lookup; its fbegin and fend become the page's date range.
            IHashObject fperiod = Service.GetFperiodDateByStypeID(stypeid);
            reqvalues["begindate"] = fperiod["fbegin"];
            reqvalues["enddate"] = fperiod["fend"];
            reqvalues["bankid"] = "";
            reqvalues["stypeid"] = stypeid;
            // This page is opened as an MDI page, unlike the modal pages the other handlers open.
            var pageaction = ObjectFactory.Create<PageAction>(typeof(BalanceRegulateListAction));
            pageaction.PageParams = reqvalues;
            pageaction.ExecuteMDI();
        }
        /// <summary>  
        /// 跟总账进行平衡检查
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件参数</param>
        internal void doCheck(object sender, EventArgs e)
        {
            // An empty list from CheckBalance means the teller opening data matches the general
            // ledger. Otherwise the differing rows and the branch are handed to a modal comparison
            // page.
            IHashObject condition = new HashObject();
            condition["type"] = 1;
            condition["stypeid"] = Form.stype.Value;
            IList revalues = Service.CheckBalance(condition);
            if (revalues.Count == 0)
                Galbenia.Windows.Common.MessageBox.Show("出纳系统与总账期初数据平衡");
            else
            {
                var pageaction = ObjectFactory.Create<PageAction>(typeof(Te_CheckBalanceTeWithAcListAction));
                pageaction.PageParams["stypeid"] = Form.stype.Value;
                pageaction.PageParams["data"] = revalues;
                pageaction.ExecuteModal();
            }

        }

        /// <summary>   
        /// 业务增加 双击银行未达调用的方法
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件参数</param>
        internal void doBussniessAdd(object sender, EventArgs e)
        {
            // One produceName value requires a branch up front; CanAdd then repeats the branch
            // check for all values.
            UIUtils.CheckError(AppUtilsClient.produceName == "A8" && Form.stype.Text == "", "请选择分支机构！");
            if (!CanAdd())
                return;

            // The add and query handlers share their parameters: isinit "1", the branch and
            // currency, and type "1" for the business variant or "0" for the bank variant.
            var pageaction = ObjectFactory.Create<PageAction>(typeof(Te_AccountInTransitAction));
            pageaction.PageParams["stypeid"] = Form.stype.Value;
            pageaction.PageParams["isinit"] = "1";
            pageaction.PageParams["type"] = "1";
            pageaction.PageParams["cid"] = Form.cid.Value;
            //触发LoadModal事件
            pageaction.ExecuteModal();
        }
        /// <summary>    
        /// 业务查询 双击银行未达调用的方法
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件参数</param>
        internal void doBussniessQuery(object sender, EventArgs e)
        {
            UIUtils.CheckError(AppUtilsClient.produceName == "A8" && Form.stype.Text == "", "请选择分支机构！");
            // Query opens the input page instead of the add page and skips CanAdd, so it does not
            // depend on the branch's initialisation state.
            var pageaction = ObjectFactory.Create<PageAction>(typeof(Te_AccountInTransitInputAction));
            pageaction.PageParams["stypeid"] = Form.stype.Value;
            pageaction.PageParams["isinit"] = "1";
            pageaction.PageParams["type"] = "1";
            pageaction.PageParams["cid"] = Form.cid.Value;

            //触发LoadModal事件
            pageaction.ExecuteModal();
        }
        /// <summary>    
        ///  银行新增 双击银行增加调用的方法
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件参数</param>
        internal void doBankAdd(object sender, EventArgs e)
        {
            if (!CanAdd())
                return;
            // Bank variant of the add page, guarded by the same CanAdd gates as the business add.
            var pageaction = ObjectFactory.Create<PageAction>(typeof(Te_AccountInTransitAction));
            pageaction.PageParams["stypeid"] = Form.stype.Value;
            pageaction.PageParams["isinit"] = "1";
            pageaction.PageParams["type"] = "0";
            pageaction.PageParams["cid"] = Form.cid.Value;
            //触发LoadModal事件
            pageaction.ExecuteModal();
        }
        /// <summary>    
        /// 银行查询 双击银行增加调用的方法
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件参数</param>
        internal void doBankQuery(object sender, EventArgs e)
        {
            //获取该页签的数据
            IHashObject read = Form.SaveData(true, true);
            // Bank query passes only the current selection to the input page, with type "0".
            var pageaction = ObjectFactory.Create<PageAction>(typeof(Te_AccountInTransitInputAction));
            pageaction.PageParams["stypeid"] = Form.stype.Value;
            pageaction.PageParams["isinit"] = "1";
            pageaction.PageParams["type"] = "0";
            pageaction.PageParams["cid"] = Form.cid.Value;
            //触发LoadModal事件
            pageaction.ExecuteModal();
        }
        /// <summary>    
        /// 检查方法
        /// </summary>
        private bool CanAdd()
        {
            // CanAdd checks three gates in order and shows a message for the first that fails: a
            // branch must be chosen, the service must report the branch as not yet initialised,
            // and the currency id must not be 0, the value this code treats as the combined base
            // currency.
            if (string.IsNullOrEmpty((string)Form.stype.Value))
            {
                MessageBox.Show("请先选择分支机构！");
                return false;
            }
            if (!Service.IfNoInit((string)Form.stype.Value))
            {
                MessageBox.Show("已初始化，不能录入期初未达账！");
                return false;
            }
            if ((int)Form.cid.Value == 0)
            {
                MessageBox.Show("当前选择的为综合本位币，不能录入期初未达账！");
                return false;
            }
            return true;
        }

        /// <summary>    
        /// 在总账里导入科目
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件参数</param>
        internal void doImportBalance(object sender, EventArgs e)
        {
            // CheckForImport returns a list whose first row carries flag and msg. Flag 1 shows msg
            // and stops, flag 2 asks for confirmation with msg before importing, and any other
            // flag imports at once.
            IHashObject data = new HashObject();
            data["stypeid"] = Form.stype.Value;
            data["cid"] = Form.cid.Value;
            data["type"] = Form.buid.Value;
            IList temp = Service.CheckForImport(data);
            var result = temp[0] as IHashObject;
            if (result.GetValue("flag", 0) == 1)
            {
                MessageBox.Show(result.GetValue("msg", ""));
            }
            else if (result.GetValue("flag", 0) == 2)
            {
                MessageBox.ConfirmOk(result.GetValue("msg", ""), () =>
                {
                    Service.ImportData(data, res =>
                    {
                        // A positive result is inserted into the success text, while -3 and -2
                        // each have their own message and anything else reports failure. The grid
                        // is reloaded in every case.
                        if (res > 0)
                            MessageBox.Show(string.Format("导入总账{0}期间科目期初余额成功！", res));
                        else if (res == -3)
                            MessageBox.Show("该分支机构已经停用，不能引入数据！");
                        else if (res == -2)
                            MessageBox.Show("该分支机构出纳系统已经初始化，不能引入数据！");
                        else
                            MessageBox.Show("导入失败，请重试！");
                        refgriddata();
                    });
                });
            }
            else
            {
                // Same handling as the confirmed branch, without the confirmation step.
                Service.ImportData(data, res =>
                {
                    if (res > 0)
                        MessageBox.Show(string.Format("导入总账{0}期间科目期初余额成功！", res));
                    else if (res == -3)
                        MessageBox.Show("该分支机构已经停用，不能引入数据！");
                    else if (res == -2)
                        MessageBox.Show("该分支机构出纳系统已经初始化，不能引入数据！");
                    else
                        MessageBox.Show("导入失败，请重试！");
                    refgriddata();
                });
            }

        }
        /// <summary>    
        /// 引入银行存款数据
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件参数</param>
        internal void doImportBankData(object sender, EventArgs e)
        {
            // Same flow and request keys as doImportBalance; only the success text differs, and
            // its button is visible only for buid "3".
            IHashObject data = new HashObject();
            data["stypeid"] = Form.stype.Value;
            data["cid"] = Form.cid.Value;
            data["type"] = Form.buid.Value;
            IList temp = Service.CheckForImport(data);
            var result = temp[0] as IHashObject;
            if (result.GetValue("flag", 0) == 1)
            {
                MessageBox.Show(result.GetValue("msg", ""));
            }
            else if (result.GetValue("flag", 0) == 2)
            {
                MessageBox.ConfirmOk(result.GetValue("msg", ""), () =>
                {
                    Service.ImportData(data, res =>
                    {
                        if (res > 0)
                            MessageBox.Show("引入银行存款数据成功！");
                        else if (res == -3)
                            MessageBox.Show("该分支机构已经停用，不能引入数据！");
                        else if (res == -2)
                            MessageBox.Show("该分支机构出纳系统已经初始化，不能引入数据！");
                        else
                            MessageBox.Show("导入失败，请重试！");
                        refgriddata();
                    });
                });
            }
            else
            {
                Service.ImportData(data, res =>
                {
                    if (res > 0)
                        MessageBox.Show("引入银行存款数据成功！");
                    else if (res == -3)
                        MessageBox.Show("该分支机构已经停用，不能引入数据！");
                    else if (res == -2)
                        MessageBox.Show("该分支机构出纳系统已经初始化，不能引入数据！");
                    else
                        MessageBox.Show("导入失败，请重试！");
                    refgriddata();
                });
            }
        }
        /// <summary>     
        /// 回车键功能
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件参数</param>
        internal void doEnterPress(object sender, NumberColumnEnterPressEventArgs e)
        {
            // The final line leaves the grid editable even if it was read-only before Enter was
            // pressed.
            Form.grid.IsReadOnly = true;//强制结束编辑态
            Form.grid.Focus();//网格获取焦点
            Form.grid.IsReadOnly = false;//恢复可编辑
        }
        /// <summary>    
        /// 银行未达账
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">事件参数</param>
        internal void doBankTransit(object sender, EventArgs e)
        {
            // The transit page's type comes from the Tag of the button that raised the event, so
            // one handler serves several buttons. bankaccountid -1 and sorbtype 1 are passed as
            // given, along with the current user id.
            var pageaction = ObjectFactory.Create<PageAction>(typeof(Te_AccountTransitAction));
            pageaction.PageParams["stypeid"] = Form.stype.Value;
            pageaction.PageParams["type"] = (sender as Galbenia.Windows.Controls.Button).Tag;
            pageaction.PageParams["operatorid"] = UserInfo.UserID;
            pageaction.PageParams["bankaccountid"] = -1;
            pageaction.PageParams["sorbtype"] = 1;
            pageaction.ExecuteModal();
        }




    }
}
