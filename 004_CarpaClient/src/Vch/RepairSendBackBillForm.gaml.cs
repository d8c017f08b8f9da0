/*
 * Drives the repair send-back bill form: it sets which controls are editable and which send-out
 * columns show, copies rows picked from repair send-out records into the goods grid, and checks
 * the bill before saving. Much of the behaviour depends on whether the page parameter 'isini' is
 * "1", which switches the form to its opening-balance variant with its own title, a default
 * quantity of 1 and hidden send-out columns. Rows loaded from send-out records carry a 'sendid'
 * link that blocks loading the same record twice.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Collections.Generic;
using System.Linq;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.QP.Vch;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Form actions for the repair send-back bill; the generic arguments fix the form type and
    /// service proxy type that the base goods-bill action works with.
    /// </summary>
    public class RepairSendBackBillAction : GoodsBillAction<RepairSendBackBillForm, RepairSendBackBillServiceProxy>
    {
        #region 私有变量

        /// <summary>
        /// Grid row indexes gathered by doPtypeChange as goods change.
        /// </summary>
        private List<int> CanEditGoodsNumber = new List<int>();

        #endregion
        public override void Initialize()
        {

            // After base setup, the send-out columns are shown or hidden from the form's
            // separation checkbox value; the cast to bool throws if that value is null.
            base.Initialize();

            // 分离送修资料显示    
            doHiddenColumn((bool)Form.SetVisible.Value);

            // Outside opening-balance mode, a partner that is already filled in is locked, and the
            // branch is also locked when branch tracking (SysData.IfSType) is on; _doRefresh
            // unlocks both again.
            if (PageParams.GetValue<string>("isini") != "1")
            {
                if (!string.IsNullOrEmpty(Convert.ToString(Form.Btype.Value)))
                    Form.Btype.IsReadOnly = true;
                if (!string.IsNullOrEmpty(Convert.ToString(Form.Btype.Value)) && SysData.IfSType)
                    Form.Subsite.IsReadOnly = true;
            }



        }

        /// <summary>
        /// Acts only in opening-balance mode. Besides the base setup, it hides the
        /// load-from-send-out button, the not-returned-quantity column and the separation checkbox,
        /// and retitles both the form and its pack.
        /// </summary>
        protected override void InitlizeIniBill()
        {
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
            {
                //初始化期初
                base.InitlizeIniBill();
                // When FindControl returns null, a new unattached Button is used instead, so
                // setting IsVisible on the next line never dereferences null.
                Galbenia.Windows.Controls.Button btnLoadReceive = Form.FindControl<Galbenia.Windows.Controls.Button>("LoadReceive") ?? new Galbenia.Windows.Controls.Button();
                btnLoadReceive.IsVisible = false;
                Form.Grid.Columns["sendnobackqty"].IsVisible = false;//纳入返回数量列隐藏
                Form.Title = "期初送修返回单";
                Pack.lblTitle.Text = "期初送修返回单";
                Form.SetVisible.IsVisible = false;
                Form.Import.IsVisible = Form.Import.IsVisible && Limit.LIMIT_INI_BILLS_IMPORT;
                Form.Import.IsVisible = false;
            }
        }



        /// <summary>
        /// Defaults for a new detail row: main unit with a conversion rate of 1, no serial
        /// tracking, empty unit names and no send-out link fields. Opening-balance rows also start
        /// with quantity 1.
        /// </summary>
        protected override void _initDetailData(IHashObject data)
        {
            data["isunittwo"] = 0;//默认是不是副单位
            data["unitrate"] = 1;//默认转换率为 1
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
            data["sendbillnumberid"] = null;
            data["sendid"] = null;
            data["sendptypeid"] = null;
            if (PageParams.GetValue<string>("isini") == "1")//期初情况下 纳入数量默认肯定是 1
                data["qty"] = 1;//纳入数量
        }

        /// <summary>
        /// The hidden read-only flag drives the header controls and the grid together. A value of
        /// "1" locks the bill: editing controls are disabled and the close and audit buttons
        /// appear. Any other value leaves the bill editable.
        /// </summary>
        public override void _refreshUI()
        {
            RepairSendBackBillForm form = Form;
            string s = form.hdnGridReadOnly.Value.ToString();
            bool isEdit = (s != "1");
            IControl[] controls = new IControl[]
			{
				form.BillDate,
				form.BillCode,
				form.Employee,
				form.Subsite,
				form.Department,
				form.Btype,
				form.Stock,
				form.Explain, 
				form.Comment,
				form.ShowHeadDetail, 
				form.LoadReceive,
				form.btnSendMessage,
				form.LoadDraft,
				form.VaildataDraft,
				form.VaildataSave,
                form.btnClose,
				form.Atype,
                form.Preference,//整单优惠金额
                form.TotalInmoney,
                form.Denominated,
                form.NCompleteTotal,
                form.Atypeid1CanSelect,
                form.AlertDay//收付款期限
			};
            BatchEnabled(controls, isEdit);
            form.btnClose.IsEnabled = !isEdit;
            form.Grid.IsReadOnly = !isEdit;



            form.auditBill.IsVisible = !isEdit;
            // Runs after every refresh, so the opening-balance layout is applied again on top of
            // the enable states set above.
            InitlizeIniBill();
        }
        public override void _doRefresh()
        {
            // After a save, the partner and branch selectors are unlocked again, which undoes the
            // locks set in Initialize and doWriteReceive.
            Form.Btype.IsReadOnly = false;//单据保存成功后 指定使用往来单位
            Form.Subsite.IsReadOnly = false;//单据保存成功后 指定使用往来单位
        }


        /// <summary>
        /// 退货单保存前强制检查
        /// 
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override bool doSaveCheck(Bill data)
        {
            // The payment-term days are checked only when the field has text. Values from 0 to
            // 9998 pass; 9999 or -1 shows the alert, moves focus to the field and blocks saving
            // before any base check runs.
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(Form.AlertDay.Text)&&(data.alertday >= 9999 || data.alertday < 0), "收付款期限不能大于等于9999,且不能小于0！"))
            {
                Pack.AlertDay.Focus();
                return false;
            }
            // The base checks run before the detail check, and && stops at the first failure, so
            // the quantity and unit-rate check runs only when the base accepts the bill.
            return base.doSaveCheck(data)
              && CheckDetailsData(data);
        }



        private bool CheckDetailsData(Bill data)
        {
            // Delegates to the shared cursor-control check of quantities and unit rates against
            // the grid.
            return CursorControl.CheckQtyAndUnitrate(data, Form.Grid);
        }

        /// <summary>
        ///  是否隐藏 送修分离字段
        /// </summary>
        /// <param name="isVisible"></param>
        public override void doHiddenColumn(bool isVisible)
        {
            // isHidden is assigned to each column's IsVisible below. Passing true therefore hides
            // the send-out columns and passing false shows them, while opening-balance mode keeps
            // them hidden.
            bool isHidden = !isVisible;

            if (PageParams.GetValue<string>("isini") == "1")
                isHidden = false;

            // The serial column is shown only when the user configuration enables 'ifuseserial';
            // otherwise it stays hidden whatever the argument. The cast throws if the
            // configuration value is not a HashObject.
            IHashObject subsiteConfig = (HashObject)Form.UserConfig.Value;
            Form.Grid.FindColumn("sendcode").IsVisible = isHidden;
            if (!subsiteConfig.GetValue<bool>("ifuseserial", false))
            {
                Form.Grid.FindColumn("sendserial").IsVisible = false;
            }
            else
            {
                Form.Grid.FindColumn("sendserial").IsVisible = isHidden;
            }
            Form.Grid.FindColumn("sendusercode").IsVisible = isHidden;
            Form.Grid.FindColumn("sendfullname").IsVisible = isHidden;
            Form.Grid.FindColumn("sendbilldate").IsVisible = isHidden;
            Form.Grid.FindColumn("senderrdes").IsVisible = isHidden;
            Form.Grid.FindColumn("sendqty").IsVisible = isHidden;
        }




        //选择送修单按钮事件
        public void doLoadReceive(object sender, EventArgs e)
        {
            #region [验证单位和分支机构是否为空]
            // Before the selector opens, a missing partner is reported through UIUtils.CheckError,
            // and so is a missing branch when branch tracking is on.
            if (Form.Btype.Value == null || Form.Btype.Text == "")
            {
                UIUtils.CheckError(true, "请先选择往来单位！");
            }
            UIUtils.CheckError(SysData.IfSType && (Form.Subsite.Value == null || Form.Subsite.Text == ""), "请先选择分支机构！");
            #endregion

            // The selector receives the bill type and the chosen partner and branch as page
            // parameters. When its form raises Ok, the returned item rows are passed to
            // doWriteReceive.
            var action = ObjectFactory.Create<SelectRepairSendAction>(typeof(SelectRepairSendAction));
            action.PageParams["billtype"] = Form.BillType.Value;
            action.PageParams["btypeid"] = Form.Btype.Value;
            action.PageParams["bfullname"] = Form.Btype.Text;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["sfullname"] = Form.Subsite.Text;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                var Data = action.ReturnItemsData;
                doWriteReceive(Data);
            };
        }

        //按照送修单号形成应调商品明细
        private void doWriteReceive(IList Data)
        {
            // Each selected send-out row becomes a new grid row unless an existing grid row
            // already links to it; a duplicate only produces an alert. Loading locks the partner,
            // and also the branch when branch tracking is on.
            var _calc = new GridCalcRunnerNew(Pack);
            HashObject rowData = null;
            var gridData = (Form.Grid.SaveData());
            HashObject tempData = null;
            Form.Btype.IsReadOnly = true;
            if (SysData.IfSType) Form.Subsite.IsReadOnly = true;
            for (int i = 0; i < Data.Count; i++)
            {
                rowData = (HashObject)Data[i];
                bool flag = true;
                #region [防止重复调入明细]
                for (int j = 0; j < gridData.Count; j++)
                {
                    tempData = (HashObject)gridData[j];
                    // Example: a selected row with id 57 is skipped when an existing grid row has
                    // sendid "57". One alert naming its send-out code and goods name is shown for
                    // each matching grid row.
                    if (rowData["id"].ToString() == tempData.GetValue<string>("sendid"))
                    {
                        UIUtils.CheckAlert(true, "送修单【" + rowData["sendcode"] + "】的接件商品【" + rowData["fullname"] + "】已经调入！");
                        flag = false;
                    }
                }
                #endregion
                if (flag)
                {
                    var gridRecord = new HashObject();
                    #region [复制数据]
                    gridRecord["serial"] = rowData["serial"];//* 商品货号
                    gridRecord["typeid"] = rowData["typeid"];//* 商品ID
                    gridRecord["usercode"] = rowData["usercode"];//* 商品编码
                    gridRecord["fullname"] = rowData["fullname"];//* 商品名称
                    gridRecord["unit"] = rowData["unit"];//* 单位
                    gridRecord["wxtotal"] = rowData["total"];
                    // The new row's quantity starts at the record's not-yet-returned quantity,
                    // which is also kept in 'sendnobackqty'; the original send-out quantity goes
                    // to 'sendqty'.
                    gridRecord["qty"] = rowData["nosendbackqty"];//* 返回数量(送修数量)
                    gridRecord["entrycode"] = rowData["entrycode"];
                    gridRecord["standard"] = rowData["standard"];
                    gridRecord["type"] = rowData["type"];
                    gridRecord["area"] = rowData["area"];
                    gridRecord["ifserial"] = rowData["ifserial"];
                    gridRecord["serialcount"] = rowData["serialcount"];
                    gridRecord["sendcode"] = rowData["sendcode"];
                    // 'sendbillnumberid' takes the record's 'sendid', while 'sendid' takes the
                    // record's own 'id'; this row-level 'sendid' is the value the duplicate check
                    // compares.
                    gridRecord["sendbillnumberid"] = rowData["sendid"];
                    gridRecord["sendid"] = rowData["id"];
                    // Each 'я' in the serial text becomes ';', and a missing serial gives the
                    // default empty text.
                    gridRecord["sendserial"] = rowData.GetValue<string>("serial", "").Replace("я", ";");
                    gridRecord["sendptypeid"] = rowData["typeid"];
                    gridRecord["sendusercode"] = rowData["usercode"];
                    gridRecord["sendfullname"] = rowData["fullname"];
                    gridRecord["sendbilldate"] = StringHelper.DateToStr(rowData["sendbilldate"]);
                    gridRecord["senderrdes"] = rowData["errdes"];
                    gridRecord["sendqty"] = rowData["qty"];
                    gridRecord["sendnobackqty"] = rowData["nosendbackqty"];
                    gridRecord["goodsnumber"] = rowData["goodsnumber"];
                    gridRecord["customitemid"] = rowData["customitemid"];
                    gridRecord["customitemfrom"] = rowData["customitemfrom"];
                    gridRecord["customitemname"] = rowData["customitemname"];
                    gridRecord["customitemrefid"] = rowData["customitemrefid"];
                    gridRecord["itemid"] = rowData["itemid"];
                    gridRecord["itemname"] = rowData["itemname"];
                    gridRecord["iscombined"] = rowData["iscombined"];
                    gridRecord["nqty"] = rowData["nqty"];
                    gridRecord["unitid"] = rowData["unitid"];
                    gridRecord["unit"] = rowData["unit"];
                    gridRecord["nunitid"] = rowData["nunitid"];
                    gridRecord["nunit"] = rowData["nunit"];
                    gridRecord["unitrate"] = rowData["unitrate"];
                    gridRecord["ifusegoodsnum"] = rowData["ifusegoodsnum"];
                    #region 自定义字段
                    // Copies the sixteen custom fields sysdiy1 to sysdiy16 one-to-one.
                    for (int index = 1; index <= 16; index++)
                    {
                        gridRecord["sysdiy" + index.ToString()] = rowData.GetValue<object>("sysdiy" + index.ToString());
                    }
                    #region 为送修单送修转返回单 单据传值
                    gridRecord["efullnamecustom"] = rowData["efullnamecustom"];
                    gridRecord["pfullnamecustom"] = rowData["pfullnamecustom"];
                    gridRecord["bfullnamecustom"] = rowData["bfullnamecustom"];
                    gridRecord["dfullnamecustom"] = rowData["dfullnamecustom"];
                    gridRecord["kfullnamecustom"] = rowData["kfullnamecustom"];
                    gridRecord["sfullnamecustom"] = rowData["sfullnamecustom"];
                    #endregion
                    #endregion
                    // The converted quantity is computed before the row is appended, and
                    // CheckCanAppend runs before each AppendRowData. Serial data is reloaded for
                    // the grid after every added row.
                    _calc._calcNQty(gridRecord);
                    Form.Grid.CheckCanAppend();
                    Form.Grid.AppendRowData(gridRecord);
                    #endregion
                    SerialPanelRunner.doLoadSerial(Form.Grid);
                }
            }
            // When anything was selected, custom data is imported using the first selected row's
            // 'sendid' (-1 if it is absent). Control-change triggering is switched on only for
            // that call.
            if (Data != null && Data.Count > 0)
            {
                Pack.IsTriggerControlChange = true;
                ImportBillLoadCustomData(BillType.RepairSendBill, ((HashObject)Data[0]).GetValue("sendid", -1), null);
                Pack.IsTriggerControlChange = false;
            }
        }
        #region   [商品选择框选择商品时，获取上一级的送修单数据]
        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            base.doGridCellBeginEdit(sender, e);
            // Records the grid being edited in the shared currentGrid field.
            currentGrid = (DataGrid)(sender);
            var i = e.RowIndex;
            string name = e.Column.DataField;

            // After the base handling, editing is cancelled on any column of a row that has no
            // 'typeid' yet, except in opening-balance mode.
            bool isini = PageParams.GetValue<string>("isini") == "1" ? true : false;
            if (name != "usercode" && name != "fullname" && name != "serialsel")
            {
                var rowData = (HashObject)e.RowData;
                if ((rowData == null || !rowData.ContainsKey("typeid")) && !isini)
                {
                    e.Cancel = true;
                }
            }
            else
            {
                var rowData = (HashObject)e.RowData;
                if ((rowData == null || !rowData.ContainsKey("typeid")) && !isini)
                {
                    e.Cancel = true;
                }
            }
            // For the serial selection column, when the pack's audit flag is set, editing is also
            // cancelled on rows that already have a goods id, again except in opening-balance
            // mode.
            if (name == "serialsel" && Pack._auditFlag == true)
            {
                var rowData = (HashObject)e.RowData;
                if ((rowData != null && !string.IsNullOrEmpty(rowData.GetValue<string>("typeid"))) && !isini)
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// 为商品选择框准备的数据
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="selectedData"></param>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            // After the base fills in the goods fields, the send-out fields and quantities are
            // copied from the grid's selected row into the new goods data.
            base._doPtypeSelectorFillData(rowData, selectedData);
            _doFillJieJianData(Form.Grid, rowData);
        }
        /// <summary>
        /// 选择商品的时候 获取过去发动的 相关送修的数据
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="rowData"></param>
        private void _doFillJieJianData(XWGrid grid, IHashObject rowData)
        {
            // Returns without change when no grid row is selected. Quantities are read as
            // decimals, the date is reformatted through StringHelper.DateToStr, and 'qty' is
            // overwritten with the selected row's quantity.
            var sendData = grid.SelectedRowData;
            if (sendData == null || sendData.Count == 0) return;
            rowData["sendcode"] = sendData.GetValue<string>("sendcode");
            rowData["sendbillnumberid"] = sendData.GetValue<string>("sendbillnumberid");
            rowData["sendid"] = sendData.GetValue<string>("sendid");
            rowData["sendserial"] = sendData.GetValue<string>("sendserial");
            rowData["sendptypeid"] = sendData.GetValue<string>("sendptypeid");
            rowData["sendusercode"] = sendData.GetValue<string>("sendusercode");
            rowData["sendfullname"] = sendData.GetValue<string>("sendfullname");
            rowData["sendbilldate"] = StringHelper.DateToStr(sendData.GetValue<string>("sendbilldate", ""));
            rowData["senderrdes"] = sendData.GetValue<string>("senderrdes");
            rowData["sendqty"] = sendData.GetValue<decimal>("sendqty");
            rowData["sendnobackqty"] = sendData.GetValue<decimal>("sendnobackqty");
            rowData["wxtotal"] = sendData.GetValue<decimal>("wxtotal");
            rowData["qty"] = sendData.GetValue<decimal>("qty");
        }
        #endregion


        #region 上传文件相关逻辑
        public void DoUpFile(object sender, EventArgs e)
        {
            // Opens the attachment dialog only when the upload button is visible and enabled and
            // the bill assistant is shown. The read-only flag, bill type, bill id and pack GUID
            // are passed as page parameters.
            if (Form.btnUpFile.IsVisible && Form.btnUpFile.IsEnabled && Form.BillAssistant.IsVisible)
            {
                var parameters = new HashObject();
                parameters["readonly"] = Form.hdnGridReadOnly.Value.ToString();
                parameters["billtype"] = Form.BillType.Value;
                parameters["billindextype"] = 0;
                parameters["billnumberid"] = Form.BillNumberId.Value;
                parameters["guid"] = Pack.BillGuid;
                var upAction = ObjectFactory.Create<QP.Vch.QP_BillUpFileAction>(typeof(QP.Vch.QP_BillUpFileAction));
                parameters.CopyTo(upAction.PageParams);
                upAction.ExecuteModal();
                upAction.Form.Ok += delegate(object s1, CancelEventArgs e1)
                {
                    // On confirmation, existing attachment popups are cleared. If the dialog
                    // reports at least one file, the form is marked changed and the attachment
                    // popup is rebuilt in draft state.
                    FloatingControlImplement.ClearInCludeFilePopup(Form);
                    var upData = upAction.GetUpData;
                    if (upData.GetValue<int>("count", 0) > 0)
                    {
                        base.doFormChange(Form, null);
                        FloatingControlImplement.CreatePopupIncludeFile(this.Pack.Form, BillState.BillDraft);
                    }
                };
            }
        }
        #endregion

        #region 币种改变
        /// <summary>
        /// 币种改变时按所选币种更新汇率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public new void CurrencyChange(object sender, EventArgs e)
        {
            // Hides the base member of the same name. It copies the selected currency's 'rate'
            // into the exchange-rate box after trimming it, and does nothing when no currency is
            // selected.
            var data = (IHashObject)Form.Currency.SelectedItem;
            if (data != null)
            {
                Form.ExchangeRate.Text = data["rate"].ToString().Trim();
            }
        }
        #endregion

        #region 导入商品
        /// <summary>
        /// 导入商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ImportData(object sender, EventArgs e)
        {
            // Import is refused with an error when the account set is not activated. Otherwise a
            // token is registered for the current user ID, and the opening-balance send-back
            // import template is sent with it.
            UIUtils.CheckError(!Service.IfValidateAccount(), "您的账套没有被激活，不允许导入数据，请确认后重试！");
            var parms = new HashObject();
            parms.Add("UserID", UserInfo.UserID);
            string Token = ImportOCX.ImportUtils.Add(parms);
            ImportOCX.ImportUtils.SendConfigData("期初送修返回单导入模板.xml", Token);
        }
        #endregion

        #region 过滤字段
        /// <summary>
        /// 商品发送改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPtypeChange(object sender, ColumnChangeEventArgs e)
        {
            // Adds the grid's selected row index when the changed row's index is not listed yet,
            // then lets the base handle the goods change.
            if (!CanEditGoodsNumber.Contains(e.RowIndex))
            {
                CanEditGoodsNumber.Add(e.Column.OwningGrid.SelectedRowIndex);
            }
            base.doPtypeChange(sender, e);
        }
        #endregion

        #region 构造
        public RepairSendBackBillAction(RepairSendBackBillForm form)
            : base(form)
        {
        }
        public RepairSendBackBillAction()
        {

        }
        protected override RepairSendBackBillForm CreateForm()
        {
            // The form layout is loaded from the GAML resource at this path.
            return GamlReader.LoadForm<RepairSendBackBillForm>("Vch/RepairSendBackBill.gaml");
        }
        #endregion
    }
}
