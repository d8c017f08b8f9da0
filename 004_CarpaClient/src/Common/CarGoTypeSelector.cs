/*
 * Looks up a type for an edit, directly through ReportTypeSeletorServiceProxy or through the
 * selector page. A button click runs the base flow, then passes the value of the form's
 * ktypeSelector edit to the page as ktypeid. On Enter, after the base handler runs, the edit's
 * lowercased TypeName is reduced to a code with ExactMatch and mapped to an id. The typed text is
 * then queried on the service with that id, and a match fills the edit and cancels the event.
 */
using System;
using System.Windows.Controls;
using System.Windows;


using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using CarpaClient.Utils;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using Carpa.Net;

/// <summary>
/// 仓库类型选择器-卡类型
/// </summary>
namespace CarpaClient.Common
{
    [WebServiceProxyType(typeof(ReportTypeSeletorServiceProxy))]
    public class CarGoTypeSelector : ReportSelector
    {
        /// <summary>
        /// 重写方法操作类型id
        /// </summary>
        protected override void DoButtonClick()
        {
            base.DoButtonClick();
            // If the form has no ktypeSelector edit, the ktypeid page parameter is left unset.
            XWSelectorEdit operate = this.OwningEdit.Form.FindControl<XWSelectorEdit>("ktypeSelector");
            if (operate == null) return;
            this.OwningEdit.SelectorPageParams["ktypeid"] = operate.Value;
        }
        /// <summary>
        /// 重写回车事件
        /// </summary>
        /// <param name="e"></param>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            base.DoEnterPress(e);
            XWSelectorEdit edit = this.OwningEdit;
            string kTypeCode = ExactMatch.substringMethod(edit.TypeName.ToString().ToLower());
            // A code that is missing from the ExactMatch dictionary falls back to the fixed id
            // "99999999".
            string  ktypeid =ExactMatch.initialDic().ContainsKey(kTypeCode)? ExactMatch.dic[kTypeCode].ToString():"99999999";
            // Empty text skips the service call, so info stays null and the event is left as the
            // base handler set it.
            IHashObject info = String.IsNullOrEmpty(edit.Text) ? null : Service.QueryBaseInfo(ktypeid ,edit.Text );
            if (info != null)
            {
                // The display field in the DataController is set to the name; the id goes only to
                // the edit's Value.
                edit.Form.DataController.SetValue(edit.DisplayField, info["fullname"].ToString());
                edit.Value = info["typeid"].ToString();
                edit.Text = info["fullname"].ToString();
                e.Cancel = true;
            }
         }
        /// <summary>
        /// 查找具体表服务
        /// </summary>
        private ReportTypeSeletorServiceProxy Service = new ReportTypeSeletorServiceProxy();

        /// <summary>
        /// 不执行
        /// </summary>
        /// <returns></returns>
        public override IHashObject RequireData()
        {            
            return null;
        }
    }
}
