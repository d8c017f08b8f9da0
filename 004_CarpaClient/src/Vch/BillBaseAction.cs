/*
 * Abstract base for bill-editing page actions: it holds the modified flag, audit value,
 * posted-bill state and the custom-field helper, and hands most work to AppBillUtils together with
 * the GoodsBillUI returned by Pack. CustomControls must run before the custom-field steps take
 * effect: it creates the CustomUtil that enabling, binding and importing later use, and until then
 * those steps skip it. Form edits raise Modified through doFormChange, and doFormClose reads that
 * flag to decide whether to ask before closing. LoadDraft opens a draft picker whose Ok handler
 * passes the chosen row to the subclass's LoadDraftSelectedData, while BindDraftBill and
 * BindBillInfo fill the form from a bill. Print and validation choices come from user settings and
 * ServerContext variables.
 */
using System;
using SelneFen.Vch;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Auditing;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Vch.Extensions;
using CarpaServer.Common.Proxy;
using Galbenia.XiWa.Script.Proxy;
using System.ComponentModel;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 基础单据Action类型
    /// </summary>
    /// <typeparam name="TForm">绑定的窗体类型</typeparam>
    /// <typeparam name="TService">绑定的服务类型</typeparam>
    public abstract class BillBaseAction<TForm, TService> : PageAction<TForm, TService>, IBillBaseAction
         where TForm : Form
         where TService : Carpa.Net.PageServiceProxy
    {

        /// <summary>
        /// Backing field for Modified; doFormChange sets it to true and doFormClose reads it to
        /// decide whether a confirmation is needed.
        /// </summary>
        protected bool _modified;
        /// <summary>
        /// 已过账单状态
        /// </summary>
        private EPublicBillState dal;
        /// <summary>
        /// Backing field for CustomUtil; it stays null until CustomControls finds a "customPanel",
        /// so every user of it checks for null first.
        /// </summary>
        private CustomUtil dam;

        /// <summary>
        /// The bill UI through which nearly every method here reaches controls, bill type and form,
        /// so derived classes must return it before any handler runs.
        /// </summary>
        public abstract GoodsBillUI Pack { get; } 

        /// <summary>
        /// 绑定查询后的单据.
        /// </summary>
        /// <param name="billInfo">单据信息.</param>
        protected abstract void BindDraftBillComplete(IHashObject billInfo);

        /// <summary>
        /// 加载已选择单据.
        /// </summary>
        /// <param name="selectedBillInfo">已选择单据.</param>
        protected abstract void LoadDraftSelectedData(IHashObject selectedBillInfo);

        /// <summary>
        /// Starts at 2; DoChechBillProcess sends Pack.AuditValue rather than this field.
        /// </summary>
        private int _AuditValue = 2;

        /// <summary>
        /// 初始化基础单据<see cref="BillBaseAction&lt;TForm,TService&gt;"/> currType.
        /// </summary>
        protected BillBaseAction()
            : base()
        {
        }

        /// <summary>
        /// 初始化基础单据<see cref="BillBaseAction&lt;TForm,TService&gt;"/> currType.
        /// </summary>
        /// <param name="form">窗体.</param>
        protected BillBaseAction(TForm form)
            : base(form)
        { }

        /// <summary>
        /// 修改标志.
        /// </summary>
        public bool Modified
        {
            get { return this._modified; }
            set { _modified = value; }
        }

        /// <summary>
        /// 是否模式打开.
        /// </summary>
        public bool IsModal
        {
            get
            {
                return this.Form.IsModal;
            }
        }

        /// <summary>
        /// 审批标志.
        /// 2为未审，6为已审。
        /// </summary>
        public int AuditValue
        {
            get
            {
                return _AuditValue;
            }
            set
            {
                _AuditValue = value;
            }
        }

        /// <summary>
        /// 已过账单状态值，提示不要再过账。
        /// </summary>
        public EPublicBillState PostedBillState { get => dal; protected set => dal = value; }

        /// <summary>
        /// 单据自定义Util.
        /// </summary>
        public CustomUtil CustomUtil { get => dam; protected set => dam = value; }

        #region Methods 业务操作

        /// <summary>
        /// 自定义编辑控件。
        /// </summary>
        /// <param name="enable">是否编辑状态</param>
        protected virtual void SetCustomEnable(bool enable)
        {
            if (this.CustomUtil != null)
            {
                this.CustomUtil.SetControlsEnable(enable);
            }
        }

        /// <summary>
        /// 自定义创建。
        /// </summary>
        protected virtual void CustomControls()
        {
            // 自定义配置
            VPanel customPanel = Pack.Form.FindControl<VPanel>("customPanel");
            if (customPanel != null)
            {
                // Empties the panel first so it holds only the controls that the following Init
                // builds.
                customPanel.Items.Clear();
                //创建自动文本控件
                this.CustomUtil = new CustomUtil(this.Pack, customPanel);
                // Gives the pack the same instance, so the pack and this action work on one set of
                // custom controls.
                this.Pack.CustomUtil = this.CustomUtil;
                this.CustomUtil.Init();
            }
        }
        /// <summary>
        /// 刷新提交审核状态。
        /// </summary>
        protected virtual void RefreshAuditBill()
        {
            AppBillUtils.refreshAudit(this.Pack);
        }

        /// <summary>
        /// 设置编辑框编辑状态小封.
        /// </summary>
        /// <param name="controls">控件数组</param>
        /// <param name="isEnabled">true表示编辑中。</param>
        protected virtual void BatchEnabled(IControl[] controls, bool isEnabled)
        {
            // Sets the shared control states first; the menu and custom-field visibility below
            // follow the same isEnabled value.
            AppBillUtils.BatchEnabled(this.Pack, controls, isEnabled);

            // 批量删除数量为零的记录的右键菜单
            MenuItem menulist = (MenuItem)this.Pack.Form.FindControl("DeleteIsQtyZero");
            // The menu for deleting zero-quantity rows is shown only while the bill is being
            // edited.
            if (menulist != null) menulist.IsVisible = isEnabled;

            #region 办理消息菜单显示

            MenuItem billMessage1 = (MenuItem)this.Pack.Form.FindControl("btnSendMessage");
            MenuItem BillMessage = (MenuItem)this.Pack.Form.FindControl("btnSendMessage1");

            // Each message button is shown unless AppUtilsClient.produceName equals "V1", and only
            // when a control with the matching name exists on the form.
            if (billMessage1 != null)
            {
                this.Pack.btnSendMessage.IsVisible = AppUtilsClient.produceName == "V1" ? false : true;
            }
            if (BillMessage != null)
            {
                this.Pack.btnSendMessage1.IsVisible = AppUtilsClient.produceName == "V1" ? false : true;
            }
            #endregion

            // Custom fields are switched last; this does nothing while CustomUtil is null.
            this.SetCustomEnable(isEnabled);
        }

        /// <summary>
        /// 是否自动验证数据(实时变量VaildataSave决定)。
        /// </summary>
        protected virtual bool GetIsVailData()
        {
            // 取单据设置
            if (!this.ServerContext.VariableExists("VaildataSave"))
            {
                // With no VaildataSave variable on the server context, validation defaults to on.
                return true;
            }
            else
            {
                // Convert.ToBoolean turns a null value into false and a "True"/"False" string into
                // its value; text that is not a boolean throws.
                return Convert.ToBoolean(this.ServerContext["VaildataSave"]);
            }
        }

        /// <summary>
        /// 是否自动打印，由设置参数决定。
        /// 新增单据按设置参数“办理单据时，自动打印首次输出”。
        /// 把草稿单读取到新增时，先按“办理单据时，自动打印首次输出”判断，
        /// 如果为否，则判断是否由草稿读取，按“暂存单办理时，自动打印首次输出”判断。
        /// </summary>
        /// <param name="billnumberid">单据ID.</param>
        /// <returns>打印设置.</returns>
        protected virtual bool GetPrintConfig(int billnumberid)
        {
            // 取单据设置
            var printByNum = UserConfig.BillPrintNew(this.Pack.BillType);
            // All three print settings are read up front, although each branch below returns only
            // one of them.
            var printByDraft = UserConfig.BillPrintDraft(this.Pack.BillType);
            var printByOrder = UserConfig.BillPrintOrder(this.Pack.BillType);

            // A billnumberid of -1 is taken as a new bill, which uses the new-bill print setting.
            if (billnumberid == -1)
            {
                return printByNum;
            }
            else
            {
                // When ifnodraftbill is true, the draft setting decides without looking at
                // ifDraft.
                if (Convert.ToBoolean(this.Pack.Form.ServerContext["ifnodraftbill"]))
                {
                    return printByDraft;
                }
                else
                {
                    // && binds tighter than ||, so this picks one setting: printByDraft when
                    // ifDraft is true, otherwise printByOrder; e.g. billnumberid 15, ifnodraftbill
                    // false, ifDraft false and printByOrder true returns true.
                    return Convert.ToBoolean(this.Pack.Form.ServerContext["ifDraft"]) && printByDraft || !Convert.ToBoolean(this.Pack.Form.ServerContext["ifDraft"]) && printByOrder;
                }
            }
        }

        /// <summary>
        /// 设置编辑状态。
        /// </summary>
        /// <param name="selectedBillInfo">新增选中的单据.</param>
        protected virtual void SetAuditingFlag(IHashObject selectedBillInfo)
        {
            AppBillUtils.SetAuditingFlag(this.Pack, selectedBillInfo);
        }

        /// <summary>
        /// 导入单据时加载自定义字段。
        /// </summary>
        /// <param name="billType">单据类型.</param>
        /// <param name="billnumberid">单据号.</param>
        /// <param name="billInfo">单据信息.</param>
        public virtual void ImportBillLoadCustomData(BillType billType, int billnumberid, IHashObject billInfo = null)
        {
            // Imports custom data with all six related-object ids passed as empty strings, unlike
            // BindBillInfo, which reads them from the bill.
            this.CustomUtil?.ImportCustomData(billType, billnumberid, "", "", "", "", "", "");

            // With bill info the display fields are loaded from it; without it the related
            // selectors are made to raise their change events instead.
            if (billInfo != null)
            {
                this.CustomUtil?.LoadDisplayFields(billInfo);
            }
            else
            {
                // 清空部门,供应商，受单位，经办人，客户
                List<XWSelectorEdit> listEdit = (new List<XWSelectorEdit> {
                     this.Pack.Employee,
                     this.Pack.Subsite,
                     this.Pack.Btype,
                     this.Pack.Denominated,
                     this.Pack.Department,
                     this.Pack.stockEdit,
                     this.Pack.stockInEdit,
                     this.Pack.stockOutEdit
                    });
                // When an equipment stock-out form imports from a STOCKADJUNG bill, the stock
                // selector is taken out of the list and does not raise a change.
                if (this.Pack.BillType == BillType.EquipStockOut && billType == BillType.STOCKADJUNG)
                {
                    listEdit.Remove(this.Pack.stockEdit);
                }
                // Selectors the pack does not supply are null and are dropped; RaiseChange runs on
                // the rest in list order.
                listEdit.Where(item => item != null)
                    .ToList()
                    .ForEach(item => item.RaiseChange());
            }
        }

        /// <summary>
        /// 日志btn
        /// </summary>
        /// <param name="sender">发送者.</param>
        /// <param name="e">参数.</param>
        public virtual void dobtnBillLog(object sender, EventArgs e)
        {
            AppBillUtils.dobtnBillLog(this.Pack);
        }

        /// <summary>
        /// 单据审批流程.
        /// </summary>
        /// <param name="sender">发送者.</param>
        /// <param name="e">参数.</param>
        public virtual void DoChechBillProcess(object sender, EventArgs e)
        {
            var actionProcess = ObjectFactory.Create<PageAction>(typeof(AuditingBillProcessAction));
            // Reads .Value of BillNumberId, Subsite and the other pack controls, so they must
            // exist when this handler runs.
            actionProcess.PageParams["billnumberid"] = this.Pack.BillNumberId.Value;
            actionProcess.PageParams["billindextype"] = AppBillUtils.BillindexType(this.Pack);
            actionProcess.PageParams["process"] = true;
            actionProcess.PageParams["stypeid"] = this.Pack.Subsite.Value;
            actionProcess.PageParams["billtype"] = (int)this.Pack.BillType;
            actionProcess.PageParams["ifaudit"] = this.Pack.AuditValue;
            actionProcess.PageParams["readonly"] = this.Pack.hdnGridReadOnly.Value;
            actionProcess.PageParams["billcode"] = this.Pack.BillCode.Value;
            // A page opened with ModifyAuditBill "1" forces the process view to read-only,
            // overriding the value set from hdnGridReadOnly.
            if (this.PageParams.GetValue<string>("ModifyAuditBill") == "1")
            {
                actionProcess.PageParams["readonly"] = 1;
            }
            actionProcess.ExecuteModal();
            // The Ok handler is attached after ExecuteModal has been called.
            actionProcess.Form.Ok += (s1, e1) =>
            {
                IHashObject returnInfo = (actionProcess as AuditingBillProcessAction).ReturnData;
                // The form refreshes only when the dialog returns data whose ifaudit is 2; null
                // return data changes nothing.
                if (returnInfo != null && returnInfo.GetValue<int>("ifaudit").Equals(2))
                {
                    this.Pack.Form.Refresh();
                }
            };
        }

        /// <summary>
        /// 表单变更
        /// </summary>
        /// <param name="sender">消息发送.</param>
        /// <param name="e">参数.</param>
        public virtual void doFormChange(object sender, EventArgs e)
        {
            // Any form change marks the bill as modified, which makes doFormClose ask before
            // closing.
            this.Modified = true;
        }

        /// <summary>
        /// 页面关闭处理
        /// </summary>
        /// <param name="sender">The object.</param>
        /// <param name="e">The Form event<see cref="BillBaseAction&lt;TForm, TService>"/>.</param>
        public virtual void doFormClose(object sender, CancelEventArgs e)
        {
            // An unmodified bill closes at once, with only the product-find popup closed as well.
            if (!this.Modified)
            {
                this.CloseFindPtypePopup();
                return;
            }

            // Asks for confirmation when hdnGridReadOnly is missing, holds null, or is not "1"; a
            // read-only bill ("1") closes with no prompt.
            if (this.Pack.hdnGridReadOnly == null || this.Pack.hdnGridReadOnly.Value == null || this.Pack.hdnGridReadOnly.Value.ToString() != "1")
            {
                // Cancels this close so that the confirmation callback can decide; on a yes the
                // callback closes the form itself.
                e.Cancel = true;
                MessageBox.Confirm(string.Format(
                    "是否关闭【{0}】？",
                    this.Form.Title),
                    closed =>
                    {
                        if (!closed)
                        {
                            return;
                        }
                        else
                        {
                            // Closes the form, then the product-find popup.
                            this.Form.Close(true);
                            this.CloseFindPtypePopup();
                        }
                    });
            }
        }

        /// <summary>
        /// 绑定单据数据.
        /// </summary>
        /// <param name="billInfo">单据信息.</param>
        protected virtual void BindBillInfo(IHashObject billInfo)
        {
            // Loads the standard bill data first, then the custom fields keyed by the same bill.
            AppBillUtils.doLoadbillData(this.Pack, billInfo);
            if (this.CustomUtil != null)
            {
                // Related ids absent from billInfo are passed as empty strings.
                this.CustomUtil.LoadCustomData(this.Pack.BillType,
                billInfo.GetValue<int>("billnumberid"),
                    billInfo.GetValue<string>("stypeid", ""),
                    billInfo.GetValue<string>("dealbtypeid", ""),
                    billInfo.GetValue<string>("btypeid", ""),
                    billInfo.GetValue<string>("etypeid", ""),
                    billInfo.GetValue<string>("dtypeid", ""),
                    billInfo.GetValue<string>("ktypeid", ""));
            }
        }

        /// <summary>
        ///  加载审批单据
        /// </summary>
        public virtual void doLoadAuditBill(object sender, EventArgs e)
        {
            AppBillUtils.doLoadAuditBill(this.Pack);
        }

        /// <summary>
        /// 办理消息.
        /// </summary>
        /// <param name="sender">发送者.</param>
        /// <param name="e">参数.</param>
        public void doSendMessage(object sender, EventArgs e)
        {
            // Sends only when the bill assistant is visible; InitlizeYearBill hides it, which
            // turns this off for year bills.
            if (this.Pack.BillAssistant.IsVisible)
            {
                AppBillUtils.doSendMessage(this.Pack);
            }
        }

        /// <summary>
        /// 加载单据.
        /// </summary>
        protected virtual void LoadDraft()
        {
            var action = ObjectFactory.Create<SelectDraftBillAction>(typeof(SelectDraftBillAction));
            // Parameters come from GetSelectLoadBillParams, which derived classes can override.
            action.PageParams = GetSelectLoadBillParams();
            action.ExecuteModal();

            // On Ok the picker's selected row goes to the derived class's LoadDraftSelectedData.
            action.Form.Ok += (sender_, e_) =>
            {
                // 载入预览单据信息.
                this.LoadDraftSelectedData(action.ReturnRowData);
            };
        }

        /// <summary>
        /// 草稿单据传参。
        /// </summary>
        /// <returns>返回结果.</returns>
        protected virtual IHashObject GetSelectLoadBillParams()
        {
            IHashObject pageParameters = new HashObject();
            pageParameters.Add("billType", (int)this.Pack.BillType);

            pageParameters.Add("stypeid", this.Pack.Subsite.Value);
            pageParameters.Add("isini", this.PageParams.GetValue<int>("isini"));
            if (this.Pack.Currency != null)
            {
                // True when the grid read-only flag is missing, null, or anything other than "1".
                var cidIsreadonly = (this.Pack.hdnGridReadOnly != null && this.Pack.hdnGridReadOnly.Value != null) ? this.Pack.hdnGridReadOnly.Value.ToString() != "1" : true;

                pageParameters.Add("cid", this.Pack.Currency.Value);
                pageParameters.Add("fullname", this.Pack.Currency.Text);
                // "0" lets the picker change currency: it needs foreign currency to be on and the
                // currency not locked; e.g. IsForeignCurrency true with Currency.IsReadOnly false
                // gives "0", and IsForeignCurrency false always gives "1".
                pageParameters.Add("cidisreadonly", (!(this.Pack.Currency.IsReadOnly && cidIsreadonly && !this.Pack.IsModifyPosBill()) && SysData.IsForeignCurrency) ? "0" : "1");
            }
            else
            {
                // A bill with no currency selector sends cidnotexist instead of the cid, fullname
                // and cidisreadonly keys.
                pageParameters.Add("cidnotexist", "1");
            }
            return pageParameters;
        }

        /// <summary>
        /// Runs before a draft is bound and sets the auditing state from the selected bill; derived
        /// classes can extend it.
        /// </summary>
        protected virtual void PreBindDraftBill(IHashObject selectedBillInfo)
        {
            this.SetAuditingFlag(selectedBillInfo);
        }

        /// <summary>
        /// 绑定读取草稿后的显示.
        /// </summary>
        /// <param name="billInfo">单据信息.</param>
        protected virtual void BindDraftBill(IHashObject billInfo)
        {
            this.BindBillInfo(billInfo);
            // Refreshes the custom-field display after the bill data is bound, so it shows the
            // loaded values.
            CostomFieldUtils.UpdataDisplayData(this.Pack.Form);
        }

        /// <summary>
        /// 加载草稿.
        /// </summary>
        /// <param name="sender">发送者.</param>
        /// <param name="e">参数.</param>
        public void doLoadDraft(object sender, EventArgs e)
        {
            this.LoadDraft();
        }

        /// <summary>
        /// 初始化表格.
        /// </summary>
        /// <param name="dataGrids">表格.</param>
        protected virtual void InitlizeDataGrid(params DataGrid[] dataGrids)
        {
            // A null array is ignored; grids that are not XWGrid are skipped in the loop.
            if (dataGrids == null) return;

            foreach (var dataGrid in dataGrids)
            {
                XWGrid xwGrid = dataGrid as XWGrid;
                if (xwGrid == null) continue;

                xwGrid.AutoBuildBaseInfo = true;
                // Export follows whether printing is enabled at the moment this runs; later
                // changes to btnPrint are not picked up.
                xwGrid.AllowExport = this.Pack.btnPrint.IsEnabled;
                xwGrid.UseDefaultNumberFormat = false;
                // Turns off the default number format and sets N4 for these grids.
                xwGrid.DefaultNumberFormat = XWNumberFormat.N4;
            }
        }
        /// <summary>
        /// 初始化录入期初数据。
        /// </summary>
        protected virtual void InitlizeIniBill()
        {
            // Sets up opening-balance entry from the page parameters passed to this action.
            AppBillUtils.SetInitVch(this.Pack, this.PageParams);
        }

        /// <summary>
        /// 初始化年初房书籍(不需要辅助办理).
        /// </summary>
        protected virtual void InitlizeYearBill()
        {
            // Hiding the assistant also stops doSendMessage from sending.
            this.Pack.BillAssistant.IsVisible = false;
        }

        /// <summary>
        /// 控制编辑已过账单据权限。
        /// </summary>
        protected virtual void ControlUIWhenModifyPostedBill()
        {
            // Derived classes can override this to change how editing of a posted bill is
            // restricted.
            this.ControlModifyPostedBill();
        }
        #endregion
    }
}
