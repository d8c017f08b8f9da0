/*
 * Drives a dialog where the user picks the customer, outbound warehouse, employee and related
 * fields before a retail bill is opened, then saves that choice through the service. Each selector
 * has two ways in: typing a name and pressing Enter runs a synchronous lookup in
 * _doBillDataSelectorEnterPress, and picking from a selector page runs a *Selected handler that
 * reads that page's ReturnRowData. Both paths write the same keys into the form's DataSource and
 * the matching controls, so the two stay in step. Picking a warehouse also fills the branch
 * (Subsite) selector, and picking an employee also fills Department. doConfirm sends the form data
 * to SaveSelInfo and, on success, either keeps it in config or opens RetailBillAction with it.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient.Plug;
using Carpa.Net;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Common;
using CommonAttribute;

namespace CarpaClient.Vch
{
    [ExtendMap]
    public class RetailBillSelInfoAction : PageAction<RetailBillSelInfoForm, RetailBillSelInfoServiceProxy>
    {
        /// <summary>
        /// Compared only against "1" in doConfirm: with "1" the saved selection is kept in config
        /// and no bill window is opened.
        /// </summary>
        public String _reConfig;
        /// <summary>
        /// Receives the saved selection when _reConfig is "1"; otherwise it is left unchanged.
        /// </summary>
        public IHashObject config;
        public override void Initialize()
        {
            base.Initialize();
            // The branch panel is shown only when SysData.IfSType is set.
            if (SysData.IfSType)
                this.Form.StypePanel.IsVisible = true;
            else
                this.Form.StypePanel.IsVisible = false;

        }
        public void doConfirm(object sender, EventArgs e)
        {
            // The form data is captured as a clone before the required-field checks run, and the
            // callback below edits this copy rather than the form's data.
            IHashObject bill = Form.SaveData().Clone();
            UIUtils.CheckError(string.IsNullOrEmpty(Form.Btype.Text), "请选择往来单位！");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.Stock.Text), "请选择出库仓库！");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.Employee.Text), "请选择经手人！");
            // The save is asynchronous: everything below runs only in the success callback, and
            // the dialog stays open until Form.DoOk at its end.
            Service.SaveSelInfo(bill, new WebServiceSucceedEventHandler<Int32>(delegate(Int32 result)
                {
                    // Both -1 and -2 from SaveSelInfo show the same alert and stop here, so no
                    // bill window opens and the dialog stays open.
                    if (UIUtils.CheckAlert(result == -1, "更新零售单配置信息失败！"))
                    {
                        return;
                    }
                    if (UIUtils.CheckAlert(result == -2, "更新零售单配置信息失败！"))
                    {
                        return;
                    }
                    // A missing or non-positive cid (for example 0) makes cid, rate and
                    // cidissysrow drop out of the parameters passed on, so the bill does not get
                    // an empty currency setting.
                    if (bill["cid"] == null || bill.GetValue<Int32>("cid", -1)<1)
                    {
                        bill.Remove("cid");
                        bill.Remove("rate");
                        bill.Remove("cidissysrow");
                    }
                    if (_reConfig == "1")
                    {
                        config = bill;
                    }
                    else
                    {
                        // Opens a new retail bill window and passes the saved selection to it as
                        // its page parameters.
                        PageAction action = ObjectFactory.Create<PageAction>(typeof(RetailBillAction));
                        action.PageParams = bill;
                        action.ExecuteMDI();
                    }
                    Form.DoOk();
                }));
        }
        /// <summary>
        /// 初始化选择器参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBillDataSelectorInit(object sender, EventArgs e)
        {
            // Tag holds the selector page to open for this editor, so one handler can serve every
            // selector on the form.
            SelectorEdit editor = (SelectorEdit)sender;
            String filterStr = editor.Text;
            Int32 billType = 305; //零售单
            String selectorPage = Convert.ToString(editor.Tag);
            // Text that the user has not edited since it was filled in is the current selection,
            // not a search term, so the filter is cleared and the selector lists every entry.
            if (editor.Text != "" && !editor.IsTextChanged)
            {
                filterStr = "";
            }
            HashObject selectorPageParams = new HashObject();
            selectorPageParams.Add("BillType", billType);
            selectorPageParams.Add("FilterStr", filterStr);
            // The customer selector is filtered by the chosen branch (an empty string when none is
            // chosen) and by partner type 1.
            if (editor.Name == "Btype")
            {
                selectorPageParams.Add("stypeid", Form.Subsite.Value??"");
                selectorPageParams.Add("BTypeLx", 1);//往来单位类型 1:客户
            }
            editor.SelectorPageParams = selectorPageParams;
            editor.SelectorPage = selectorPage;
        }
        /// <summary>
        /// 选择器敲回车处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="baseInfoType">基本资料类型：2:往来单位 4:仓库 1:员工</param>
        /// <param name="fillCustomData">额外处理逻辑</param>
        public void _doBillDataSelectorEnterPress(object sender, EnterPressEventArgs e, String baseInfoType, FillCustomData fillCustomData)
        {
            SelectorEdit editor = (SelectorEdit)sender; //选择回来的Edit对象
            // The editor already holds a confirmed value, so the event is only marked cancelled
            // and no lookup is made.
            if (editor.Text != "" && !editor.IsTextChanged)
            {
                e.Cancel = true;
            }
            else
            {
                String billFullname = editor.Text;
                if (billFullname != "")
                {
                    RetailBillSelInfoForm form = Form;
                    // Synchronous lookup by the typed name. A result counts as a match when its
                    // typeid is not an empty string. Without a match, or with empty text, e.Cancel
                    // stays false.
                    IHashObject data = Service.BillQueryBaseInfo(baseInfoType, billFullname);
                    if (data != null && data.GetValue<String>("typeid") != "")
                    {
                        //自定义逻辑
                        if (fillCustomData != null)
                            fillCustomData(data);

                        IHashObject billData = (IHashObject)Form.DataSource;
                        //给页面数据源字段赋值
                        billData[editor.DisplayField] = data["fullname"];
                        billData[editor.DataField] = data["typeid"];
                        //给各个控件赋值
                        editor.Text = Convert.ToString(data["fullname"]);
                        editor.Value = data["typeid"];
                        // Only the warehouse editor triggers the branch query, which links the
                        // warehouse to the Subsite selector.
                        if (editor.DataField == "ktypeid")
                        {
                            IHashObject hashObject = Service.QueryKtypeStype(data.GetValue<String>("typeid", ""));
                            if (hashObject != null)
                            {
                                SelectorEdit editor2 = Form.Subsite;
                                // A warehouse with no branch name has the warehouse and branch
                                // fields cleared before the error is raised through
                                // UIUtils.CheckError.
                                if (string.IsNullOrEmpty(hashObject.GetValue<String>("sfullname")))
                                {
                                    billData[editor.DisplayField] = null;
                                    billData[editor.DataField] = null;
                                    editor.Text = null;
                                    editor.Value = null;
                                    editor2.Value = null;
                                    editor2.Text = null;
                                    UIUtils.CheckError(true, "请配置正确的仓库对应分支机构权限范围");
                                }
                                //给页面数据源字段赋值
                                billData[editor2.DisplayField] = hashObject.GetValue<String>("sfullname");
                                billData[editor2.DataField] = hashObject["stypeid"];

                                //给各个控件赋值
                                editor2.Value = hashObject.GetValue<String>("stypeid");
                                editor2.Text = hashObject.GetValue<String>("sfullname");

                            }
                        }

                        // Marks the new text as confirmed, so a second Enter press or the next
                        // selector init treats it as a selection and not a filter.
                        editor.IsTextChanged = false;
                        e.Cancel = true;
                    }
                }
            }
        }
        /// <summary>
        /// 往来单位选择器敲回车处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBtypeSelectorEnterPress(object sender, EnterPressEventArgs e)
        {
            // Type "2" is customers. A customer's salezekou becomes the discount, and when it is
            // empty the form's SysDiscount is used, as in doBtypeSelectorSelected. Unlike that
            // handler, this path leaves cid, rate and cidissysrow untouched.
            _doBillDataSelectorEnterPress(sender, e, "2", new FillCustomData(
                (data) =>
                {
                    IHashObject billData = (IHashObject)Form.DataSource;
                    //给各个控件赋值
                    if (!string.IsNullOrEmpty(data.GetValue<String>("salezekou")))
                    {
                        Form.Discount.Value = data["salezekou"];
                        //给页面数据源字段赋值
                        billData["discount"] = data["salezekou"];
                    }
                    else
                    {
                        Form.Discount.Value = Form.SysDiscount.Value;
                        billData["discount"] = Form.SysDiscount.Value;
                    }
                    Form.PriceType.Value = data["price"];
                    billData["pricetype"] = data["price"];
                }));
        }
        /// <summary>
        /// 仓库选择器敲回车处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doKtypeSelectorEnterPress(object sender, EnterPressEventArgs e)
        {
            // Type "4" is warehouses. It needs no extra callback because the shared method itself
            // fills the branch when DataField is "ktypeid".
            _doBillDataSelectorEnterPress(sender, e, "4", null);
        }
        /// <summary>
        /// 员工选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEtypeSelectorEnterPress(object sender, EnterPressEventArgs e)
        {
            // Type "1" is employees. The employee's department comes from the lookup keys
            // "department" and "dtypeid". When the department is empty, Department is reset to an
            // empty text and a null id, so no earlier department is left behind.
            _doBillDataSelectorEnterPress(sender, e, "1", new FillCustomData(
                (data) =>
                {
                    IHashObject billData = (IHashObject)Form.DataSource;
                    //给各个控件赋值
                    SelectorEdit editor = Form.Department;
                    if (!string.IsNullOrEmpty(data.GetValue<String>("department")))
                    {
                        //给页面数据源字段赋值
                        billData[editor.DisplayField] = data.GetValue<String>("department");
                        billData[editor.DataField] = data["dtypeid"];
                        //给各个控件赋值
                        editor.Value = data["dtypeid"];
                        editor.Text = data.GetValue<String>("department");
                    }
                    else
                    {
                        billData[editor.DisplayField] = "";
                        billData[editor.DataField] = null;
                        editor.Value = null;
                        editor.Text = "";
                    }
                }));
        }
        /// <summary>
        /// 仓库选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doKtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            SelectorEdit editor = (SelectorEdit)sender;
            String fieldName = editor.Name; //字段(FieldName)
            PageAction action = e.Form.Action;

            // The row picked on the selector page. The cast assumes the selector opened for this
            // editor is a KtypeSelectorAction.
            IHashObject dataObj = ((KtypeSelectorAction)action).ReturnRowData;

            IHashObject billData = (IHashObject)Form.DataSource;
            //给页面数据源字段赋值
            billData[editor.DisplayField] = dataObj["fullname"];
            billData[editor.DataField] = dataObj["typeid"];

            //给各个控件赋值
            editor.Text = Convert.ToString(dataObj["fullname"]);
            editor.Value = dataObj["typeid"];
            SelectorEdit editor2 = Form.Subsite;

            // Clears the warehouse when it has no branch. When CheckAlert returns true the handler
            // stops here, so Subsite keeps its earlier value.
            if (string.IsNullOrEmpty(dataObj.GetValue<String>("sfullname")))
            {
                billData[editor.DisplayField] = null;
                billData[editor.DataField] = null;
                editor.Text = null;
                editor.Value = null;
                if (UIUtils.CheckAlert(true, "请配置正确的仓库对应分支机构权限范围"))
                {
                    return;
                }
            }
            //给页面数据源字段赋值
            billData[editor2.DisplayField] = dataObj.GetValue<String>("sfullname");
            billData[editor2.DataField] = dataObj["stypeid"];

            //给各个控件赋值
            editor2.Value = dataObj.GetValue<String>("stypeid");
            editor2.Text = dataObj.GetValue<String>("sfullname");
        }
        /// <summary>
        /// 员工选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            SelectorEdit editor = (SelectorEdit)sender;
            String fieldName = editor.Name; //字段(FieldName)
            PageAction action = e.Form.Action;
            // Unlike the Enter-press path, the department name here comes from the
            // "departfullname" key of the selector row.
            IHashObject dataObj = ((EtypeSelectorAction)action).ReturnRowData;

            IHashObject billData = (IHashObject)Form.DataSource;
            //给页面数据源字段赋值
            billData[editor.DisplayField] = dataObj["fullname"];
            billData[editor.DataField] = dataObj["typeid"];

            //给各个控件赋值
            editor.Text = Convert.ToString(dataObj["fullname"]);
            editor.Value = dataObj["typeid"];
            SelectorEdit editor2 = Form.Department;
            // An employee without a department clears Department, the same way the Enter-press
            // path does.
            if (!string.IsNullOrEmpty(dataObj.GetValue<String>("departfullname")))
            {
                //给页面数据源字段赋值
                billData[editor2.DisplayField] = dataObj.GetValue<String>("departfullname");
                billData[editor2.DataField] = dataObj["dtypeid"];

                //给各个控件赋值
                editor2.Value = dataObj["dtypeid"];
                editor2.Text = dataObj.GetValue<String>("departfullname");
            }
            else
            {
                billData[editor2.DisplayField] = "";
                billData[editor2.DataField] = null;
                editor2.Value = null;
                editor2.Text = "";
            }
        }
        /// <summary>
        /// 往来单位选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            SelectorEdit editor = (SelectorEdit)sender;
            String fieldName = editor.Name; //字段(FieldName)
            PageAction action = e.Form.Action;
            IHashObject dataObj = ((BtypeSelectorAction)action).ReturnRowData;

            IHashObject billData = (IHashObject)Form.DataSource;
            //给页面数据源字段赋值
            billData[editor.DisplayField] = dataObj["fullname"];
            billData[editor.DataField] = dataObj["typeid"];

            //给各个控件赋值
            editor.Text = Convert.ToString(dataObj["fullname"]);
            editor.Value = dataObj["typeid"];
            // Same discount rule as the Enter-press path: the customer's salezekou when it is
            // present, otherwise SysDiscount.
            if (!string.IsNullOrEmpty(dataObj.GetValue<String>("salezekou")))
            {
                Form.Discount.Value = dataObj["salezekou"];
                //给页面数据源字段赋值
                billData["discount"] = dataObj["salezekou"];
            }
            else
            {
                Form.Discount.Value = Form.SysDiscount.Value;
                billData["discount"] = Form.SysDiscount.Value;
            }
            Form.PriceType.Value = dataObj["price"];
            billData["pricetype"] = dataObj["price"];
            
            //浮动挂帐
            //双币挂帐
            billData["cid"] = dataObj["cid"];
            Form.Cid.Value = dataObj["cid"];
            billData["rate"] = dataObj["rate"];
            Form.Rate.Value = dataObj["rate"];
            billData["cidissysrow"] = dataObj["sysrow"];
            Form.Sysrow.Value = dataObj["sysrow"];
        }

        #region Desgin 设计部分，请勿删除或修改此部分代码。
        public RetailBillSelInfoAction(RetailBillSelInfoForm form)
            : base(form)
        {
        }
        public RetailBillSelInfoAction()
        {
        }
        protected override RetailBillSelInfoForm CreateForm()
        {
            // Loads the form layout from the Vch/RetailBillSelInfo.gaml resource.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<RetailBillSelInfoForm>("Vch/RetailBillSelInfo.gaml");
        }
        #endregion

        /// <summary>
        /// Callback that _doBillDataSelectorEnterPress runs with a matched lookup row, so each
        /// selector can set its own extra fields.
        /// </summary>
        public delegate void FillCustomData(IHashObject result);
    }
}
