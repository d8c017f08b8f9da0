/*
 * Page action for a WeChat statement query form. It defaults the date to yesterday. On OK it
 * checks the date and the selected account, then fills the public Parms object with the date, the
 * mode and the merchant id bound to that account.
 */
using CarpaServer.Wx.Proxy;
using System;
using CarpaClient.Common;
using Carpa.Collections;
using CarpaClient;
using System.Windows.Controls;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Wx
{
    public class WxAccountStatementQueryAction : PageAction<WxAccountStatementQueryForm, WxAccountStatementQueryServiceProxy>
    {
        /// <summary>
        /// DoOK fills this object, and readers must wait until DoOK has finished without an error.
        /// </summary>
        public IHashObject Parms = new HashObject();
        public WxAccountStatementQueryAction(WxAccountStatementQueryForm form)
            : base(form)
        {
           
        }
        public WxAccountStatementQueryAction() { }
        protected override WxAccountStatementQueryForm CreateForm()
        {
            return GamlReader.LoadForm<WxAccountStatementQueryForm>("Wx/WxAccountStatementQuery.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Yesterday is the latest date the OK check accepts.
            this.Form.Date.Text = DateTime.Today.AddDays(-1).ToShortDateString();
        }

        #region 点击确定按钮事件

        internal void DoOK(object sender, EventArgs e)
        {
            // Choosing today fails, because today is later than today minus one day.
            UIUtils.CheckError(this.Form.Date.Date > DateTime.Today.AddDays(-1), "查询对账单请选择当日之前的时间！");
            UIUtils.CheckError(string.IsNullOrEmpty(this.Form.Atype.Value.ToString()), "请选择需要查询的微信科目！");
            // The date is stored as eight digits in yyyyMMdd form.
            Parms["date"] = this.Form.Date.Date.Value.ToString("yyyyMMdd");
            // The mode is stored as both the selected index and the selected value.
            Parms["mode"] = this.Form.BillState.SelectedIndex;
            Parms["modetype"] = this.Form.BillState.Value;

            //根据选中的账户获得绑定的微信商户号
            CarpaServer.Bill.Proxy.BillWebServiceProxy probillnet = new CarpaServer.Bill.Proxy.BillWebServiceProxy();
            string atypeId = this.Form.Atype.Value.ToString();
            // The merchant id is looked up through the bill web service using the account id; an
            // empty result is rejected by the next check.
            string wxmchid = probillnet.GetAtypeWxMchID(atypeId);
            UIUtils.CheckError(string.IsNullOrEmpty(wxmchid), "该科目并未绑定微信账号,请确认！");
            Parms["wxmchid"] = wxmchid;
        }

        #endregion

    }
}
