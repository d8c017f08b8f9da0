/*
 * Handles submission of an API account application form. doSubmit saves the form data and passes
 * it to PageCheckError, which checks four required text boxes and then sends the data to the
 * server. The server's result is shown as the AppCode the user must keep, and the form closes once
 * that message is dismissed.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.APIBill.Proxy;

namespace CarpaClient.APIBill
{
    /// <summary>
    /// API账号申请单
    /// </summary>
    public class API_ApplicationBillAction : PageAction<API_ApplicationBillForm, API_ApplicationBillServiceProxy>
    {
        #region 公共方法
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion
        #region 页面事件
        public void doSubmit(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            PageCheckError(data);             
            
        }
        /// <summary>
        /// 对页面输入内容进行验证
        /// </summary>
        private void PageCheckError(IHashObject data)
        {
            // Each check pairs an emptiness test on a text box, read directly rather than from the
            // saved data, with its message: company name, business licence number, contact name,
            // then contact mobile.
            UIUtils.CheckError(string.IsNullOrEmpty(Form.companyname.Text), "公司名称不能为空");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.bizlinecensecode.Text), "营业执照注册号不能为空");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.contactname.Text), "联系人姓名不能为空");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.contactnum.Text), "联系人手机号不能为空");
            // Save is reached only after all four checks, and its callback receives the AppCode
            // that is shown.
            Service.Save(data, result => MessageBox.Show(string.Format("提交成功,请妥善保管AppCode【{0}】!", result), () => Form.DoOk()));

        }

     
        #endregion

        #region 构造函数
        public API_ApplicationBillAction(API_ApplicationBillForm form) : base(form)
        { }

        public API_ApplicationBillAction() : base() { }
        #endregion
        
        protected override API_ApplicationBillForm CreateForm()
        {
            return GamlReader.LoadForm<API_ApplicationBillForm>("APIBill/API_ApplicationBill.gaml");
        }
    }
}
