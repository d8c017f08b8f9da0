/*
 * Runs a page for picking order bills to bring into another bill. doQuery filters the orders in
 * the grid, and GetOrderState marks each candidate with a bill state worked out from service
 * checks. The chosen data goes back to the caller through ReturnRowData for a single pick or
 * ReturnRowDatas for a multi pick, and then the form closes with DoOk. Initialize reshapes the
 * filter panels for certain oldbilltype values, and which fields are visible then decides what
 * extra criteria doQuery sends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using CarpaServer.Common.Proxy;
using CarpaClient.Vch;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.Windows;
using ExtendMapAttribute = CommonAttribute.ExtendMapAttribute;
using System.Linq.Expressions;
using CarpaClient.Auditing;
using CarpaClient.Sale;
using Galbenia.Windows.Common;

namespace CarpaClient.Common
{
    /// <summary>
    /// Page action bound to SelectOrderBillForm; Form, Service, PageParams and ServerContext used
    /// below come from the generic base class.
    /// </summary>
    [ExtendMap]
    public class SelectOrderBillAction : PageAction<SelectOrderBillForm, SelectOrderBillServiceProxy>
    {
        /// <summary>
        /// Result of a single pick, set only by doConfirm to a new HashObject built from the
        /// selected row, not to the grid row itself.
        /// </summary>
        private IHashObject returnRowData;
        /// <summary>
        /// 标签类的赋值
        /// </summary>
        public IHashObject ReturnRowData
        {
            get { return returnRowData; }
            set { returnRowData = value; }
        }

        /// <summary>
        /// Result of a multi pick, filled by GetMultiSelectData; it is replaced with an empty list
        /// whenever a checked row fails validation.
        /// </summary>
        private IHashObjectList returnRowDatas;
        /// <summary>
        /// 标签类的赋值
        /// </summary>
        public IHashObjectList ReturnRowDatas
        {
            get { return returnRowDatas; }
            set { returnRowDatas = value; }
        }

        public override void Initialize()
        {
            base.Initialize();
            // Starts empty so the count check in doConfirm has a list to test even when no row
            // gets added.
            ReturnRowDatas = new HashObjectList();

            // Keeps a reference to the btype control, because it is removed from hpanel_1 below
            // and re-inserted at index 1 of hpanel_0.
            var controls = Form.btypeFullName;
            // For an oldbilltype of 4, 66, 189 or 190, hides the warehouse and arrival-date
            // filters and shows the denominated, currency, comment, explain and department fields.
            // doQuery sends those shown fields only while they are visible, so this branch also
            // widens the query.
            if (PageParams.ContainsKey("oldbilltype") && AppUtils.ListContains("4,66,189,190", this.PageParams.GetValue<string>("oldbilltype")))
            {
                Form.ktypeFullName.IsVisible = false;
                Form.reachDate.IsVisible = false;
                Form.Denominated.IsVisible = true;
                Form.Currency.IsVisible = true;
                Form.Comment.IsVisible = true;
                Form.Explain.IsVisible = true;
                Form.Department.IsVisible = true;

                // Pre-fills from the caller's parameters; dfullname falls back to an empty string
                // when it is absent.
                Form.Denominated.Value = this.PageParams.GetValue<string>("btypeid");
                Form.DataController.SetValue("bfullname", this.PageParams.GetValue<string>("bfullname"));
                Form.DataController.SetValue("dfullname", this.PageParams.GetValue<string>("dfullname", ""));

                Form.hpanel_1.Items.Remove(Form.btypeFullName);
                Form.hpanel_0.Items.Insert(1, controls);

                // The moved btype control and the stype control are disabled, so the user can't
                // change them on this page.
                Form.btypeFullName.IsEnabled = false;
                Form.stypeFullName.IsEnabled = false;
            }
           
        }

       

        #region 审核
        /// <summary>
        /// 审核历史
        /// </summary>
        public void doAuditHistory(object sender, EventArgs e)
        {
             // Audit operations all act on the current grid through a new AuditBill instance each
             // time.
             new AuditBill().doAuditHistory(Form.grid);
        }
        /// <summary>
        /// 审核
        /// </summary>
        public void doAuditBill(object sender, EventArgs e)
        {
            new AuditBill().doAuditBill(Form.grid);
        }
        /// <summary>
        /// 取消审核
        /// </summary>
        public void doReverseAudit(object sender, EventArgs e)
        {
            new AuditBill().doReverseAudit(Form.grid);
        }
        #endregion

        /// <summary>
        /// Walks every row returned by SaveData and keeps only rows whose chk is true, changing
        /// them in place with the audit flag, state and bill type before validating. Every checked
        /// row must share btypeid1, must match the caller's btypeid when isinvoke is true, and must
        /// have the caller's cid. For checked rows with btypeid1 A, A, B, the first two are added
        /// and the third fails against lstBtypeId A.
        /// </summary>
        private void GetMultiSelectData()
        {
            IList list = Form.grid.SaveData();//获取选定的所有数据
            if (list != null && list.Count > 0)
            {
                string lstBtypeId = string.Empty;
                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject data = list[i] as IHashObject;
                    if (data != null && data.Count > 0 && data.GetValue<bool>("chk"))
                    {
                        data["ifaudit"] = Form.ifaudit.Value;
                        data["BillState"] = BillState.Draft;
                        // The same row is passed as source and target, so the worked-out state is
                        // written onto the row that gets returned.
                        GetOrderState(data, data);
                        data["billtype"] = Form.billtype.Value;

                        #region 非空验证
                        // lstBtypeId is empty for the first checked row, so the consistency check
                        // starts from the second one.
                        if (!string.IsNullOrEmpty(lstBtypeId) && !lstBtypeId.Equals(data.GetValue<string>("btypeid1")))//第二条数据与第一条数据结算对象不一致
                        {
                            ReturnRowDatas = new HashObjectList(); //清空集合
                            lstBtypeId = string.Empty;
                            UIUtils.CheckError(true, "仅能调入结算单位相同的订单记录，请重新选择！");
                        }

                        //与当前单据类型结算对象不一致
                        if (!data.GetValue<string>("btypeid1").Equals(PageParams.GetValue<string>("btypeid")) && PageParams.GetValue<bool>("isinvoke", false))
                        {
                            ReturnRowDatas = new HashObjectList(); //清空集合
                            lstBtypeId = string.Empty;
                            UIUtils.CheckError(true, "仅能调入结算单位相同的订单记录，请重新选择！");
                        }

                        // The currency id is compared as an int, and the message shows the row's
                        // fullname as the currency name.
                        if (!data.GetValue<int>("cid").Equals(PageParams.GetValue<int>("cid")))
                        {
                            ReturnRowDatas = new HashObjectList(); //清空集合
                            lstBtypeId = string.Empty;
                            UIUtils.CheckError(true, string.Format("你所调入的单据的币种为【{0}】，与当前单据的币种不一致！", data.GetValue<string>("fullname")));
                        }
                        #endregion

                        // Remembers this row's settlement unit for the next checked row's
                        // comparison.
                        lstBtypeId = data.GetValue<string>("btypeid1");
                        ReturnRowDatas.Add(data);//将选中的作为返回值
                    }
                }
            }
        }

        /// <summary>
        /// Takes the multi-select path only when ifmultiselect is present and equals 1; otherwise
        /// it returns the grid's selected row.
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            if (PageParams.ContainsKey("ifmultiselect") && PageParams.GetValue<int>("ifmultiselect", 0).Equals(1))//如果是多选订单，则将获取到的所有数据
            {
                GetMultiSelectData();//获取多选订单数据

                // The empty-selection check runs before DoOk, so the caller isn't handed an empty
                // ReturnRowDatas without a message.
                UIUtils.CheckError(ReturnRowDatas == null || ReturnRowDatas.Count <= 0, "请选择订单数据！");//当没有选择的数据，则提示
                Form.DoOk();//执行Ok事件
                return;
            }


            IHashObject currentRowData = this.Form.grid.SelectedRowData;
            if (currentRowData == null) return;

            // When GetDraftEditLimit is false for this bill type, the order is opened read-only
            // for viewing instead of being returned.
            if (!ClientBillUtils.GetDraftEditLimit(Convert.ToInt32(Form.billtype.Value)))//不允许手工新增记录
            {
                //弹出表单让用户查看对应的单据，根据不同的单据弹出不同的表单！
                doShowModalBill();
                return;
            }

            IHashObject queryParams = this.Form.grid.Pager.QueryParams.Clone();
            // Returns only audit flag, state, billnumberid and bill type rather than the whole
            // grid row.
            IHashObject data = new HashObject();
            data["ifaudit"] = Form.ifaudit.Value;//审核状态
            data["BillState"] = BillState.Draft;
            // The selected row is the source and data the target, so the grid row itself is not
            // changed here.
            GetOrderState(currentRowData, data);
            data["billnumberid"] = currentRowData["billnumberid"]; //单据ID
            data["billtype"] = Form.billtype.Value; //传入过来的单据对象，解决排程无法调销售订单

            ReturnRowData = data;
            Form.DoOk();
        }

        /// <summary>
        /// Gets the url, width and height for the bill type from doReturnVchUrl and opens that bill
        /// as a modal with BillnumberId and DraftReadOnly set to 1.
        /// </summary>
        public void doShowModalBill()
        {
            int billtype = Convert.ToInt32(Form.billtype.Value);

            IHashObject currentRowData = this.Form.grid.SelectedRowData;
            if (currentRowData == null) return;

            IHashObject hov = CommonUtils.doReturnVchUrl(billtype);
            // An empty url means no bill page is mapped for this bill type, so only an alert is
            // shown.
            if (hov["url"].ToString() == "")
            {
                UIUtils.CheckAlert(true, "没有找到单据链接地址！");
            }
            else
            {
                HashObject data = new HashObject();
                data.Add("BillnumberId", currentRowData["billnumberid"]);
                data.Add("DraftReadOnly", "1");
                Form f = PageManager.ShowModal(hov["url"].ToString(), data, hov.GetValue<Double>("width"), hov.GetValue<Double>("height"));

                //禁止打印和导出
                foreach (IControl column in f.Controls)
                {
                    if (column.GetType() == typeof(XWPrintButton))
                    {
                        ReportAction action = ((XWPrintButton)column).Action as ReportAction;

                        action.AllowPrint = false;
                        action.AllowExport = false;
                    }
                }
            }
        }

        /// <summary>
        /// 检查订单是否被使用
        ///  BillState.Draft 可使用
        ///  BillState.Endlose 已被调用 
        ///  BillState.Finish 已被强制关闭
        /// </summary>
        /// <param name="data">数据库中的订单</param>
        /// <param name="pdata">绑定到空单的数据</param>
        private void GetOrderState(IHashObject data, IHashObject pdata)
        {
            // CheckBillUsed is called for every row before the other checks, with billnumberid
            // falling back to -1 when it is missing.
            int billstate = Service.CheckBillUsed(data.GetValue<int>("billnumberid", -1));
            // The order of checks sets precedence: billover 1 gives Finish, then orderstate 1
            // gives Close, then an existing sale order gives CreateBy, then a used state of 1
            // gives Endlose. For example, a row with billover 0 and orderstate 1 gets Close, and
            // CheckHasSaleOrder is not called for it. If no branch matches, pdata keeps the Draft
            // state both callers set.
            if (data.GetValue<string>("billover") == "1")
            {
                pdata["BillState"] = BillState.Finish;
            }
            else if (data.GetValue<string>("orderstate") == "1")
            {
                pdata["BillState"] = BillState.Close;
            }
            else if (Service.CheckHasSaleOrder(data.GetValue<int>("billnumberid", -1)))
            {
                pdata["BillState"] = BillState.CreateBy;
                pdata["usedtitle"] = "已生成销售订单";
            }
            else if (billstate == 1 || billstate == 1)
            {
                pdata["BillState"] = BillState.Endlose;
                pdata["usedtitle"] = "已调用";
            }
        }

        public void doQuery(object sender, EventArgs e)
        {
            // Copies the audit-state filter into ifaudit, so later confirms stamp rows with the
            // audit state that was last queried.
            Form.ifaudit.Value = Form.auditState.Value;


            // Both dates are required before the query is sent.
            UIUtils.CheckError(Form.startDate.Value == null, "起始日期不能为空！");
            UIUtils.CheckError(Form.endDate.Value == null, "截至日期不能为空！");
            IHashObject hov = new HashObject();
            hov["startDate"] = Form.startDate.Value == null ? "" : Form.startDate.Value;
            hov["endDate"] = Form.endDate.Value == null ? "" : Form.endDate.Value;
            hov["orderState"] = Form.orderState.Value;
            hov["reachDate"] = Form.reachDate.Value != null ? Form.reachDate.Value : "";
            hov["sTypeId"] = Form.stypeFullName.Value;
            hov["kTypeId"] = Form.ktypeFullName.Value;
            hov["dealbtypeid"] = Form.btypeFullName.Value;
            hov["eTypeId"] = Form.etypeFullName.Value;
            hov["billcode"] = Form.billcode.Text;
            hov["ifaudit"] = Form.ifaudit.Value;
            hov["oldbillcode"] = Form.oldbilltype.Value; 
            hov["isundeposit"] = Form.IsUnDeposit.IsChecked ? 1 : 0;//是否进行调用
            // Fields hidden by Initialize are sent as empty strings, so they do not narrow the
            // query.
            hov["btypeid"] = Form.Denominated.IsVisible?Form.Denominated.Value:"";
            hov["comment"] = Form.Comment.IsVisible ? Form.Comment.Text:"";
            hov["explain"] = Form.Explain.IsVisible ? Form.Explain.Text : "";
            hov["dtypeid"] = Form.Department.IsVisible? Form.Department.Value:"";
            // Currency comes from the visible Currency field; otherwise from the caller's cid;
            // otherwise it is -1.
            hov["cid"] = Form.Currency.IsVisible ? Form.Currency.Value : (this.PageParams.ContainsKey("cid")  ? this.PageParams.GetValue<int>("cid"):-1);
            hov["areatypeid"] = Form.areatypeid.Value ?? string.Empty;
            hov["checkEtypeid"] = Form.checkeFullName.Value ?? string.Empty;

            // Reloads the grid's pager with these criteria.
            Form.grid.Pager.Refresh(hov);
        }
        public void doLoaded(object sender, EventArgs e)
        {
            // Presets the stype and btype filters from the server context when the page loads.
            Form.stypeFullName.Value = ServerContext["stypeid"];
            Form.stypeFullName.Text = ServerContext["sfullname"].ToString();

            Form.btypeFullName.Value = ServerContext["dealbtypeid"];
            Form.btypeFullName.Text = ServerContext["dealbname"].ToString();
        }

        public void doShowBill(object sender, EventArgs e)
        {
            IHashObject currentRowData = this.Form.grid.SelectedRowData;
            if (currentRowData == null) return;
            // A billtype of 0 is treated as no real bill selected.
            if (currentRowData.GetValue<int>("billtype") == 0) return; //未选中，则返回
            ShowBillTraveler traveler = new ShowBillTraveler(EShowBillModel.AuditBill);
            // Opens the selected grid bill in audit mode, with 0 passed as the traveler's second
            // argument.
            traveler.ShowBill(Form.grid, 0);
        }

        public SelectOrderBillAction(SelectOrderBillForm form)
            : base(form)
        {}
        public SelectOrderBillAction()
        {}

        protected override SelectOrderBillForm CreateForm()
        {
            // Builds the form from the Common/SelectOrderBill.gaml layout rather than constructing
            // it in code.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SelectOrderBillForm>("Common/SelectOrderBill.gaml");
        }
    }
}
