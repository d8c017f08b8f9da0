/*
 * Selects assistant accounting categories and resolves typed text when Enter is pressed. After the
 * base Enter handling, it maps the owning edit's type name to a type id and queries the service
 * with that id and the edit text. On a match it fills the display field, value and text, then
 * cancels the event.
 */
using System;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Common
{
    [WebServiceProxyTypeAttribute(typeof(ReportTypeSeletorServiceProxy))]
    public class AssistantAccountingCategorySelector :BaseTypeSelector
    {
        private ReportTypeSeletorServiceProxy Service = new ReportTypeSeletorServiceProxy();
        public override Carpa.Collections.IHashObject RequireData()
        {
            CarpaClient.Base.AssistantAccountingCategorySelectorAction action = base.action as CarpaClient.Base.AssistantAccountingCategorySelectorAction;
            return action.ReturnRowData;
        }

        public override string RequirePageName()
        {
            return "~/Base/AssistantAccountingCategorySelector.gaml";
        }

        protected override void DoEnterPress(Galbenia.Windows.Controls.EnterPressEventArgs e)
        {
            base.DoEnterPress(e);
            XWSelectorEdit wsed = base.OwningEdit;
            string transferedTypeName = ExactMatch.substringMethod(wsed.TypeName.ToString().ToLower());
            // A type name absent from initialDic() falls back to the id 99999999 instead of
            // failing.
            string typeid = ExactMatch.initialDic().ContainsKey(transferedTypeName) ? ExactMatch.dic[transferedTypeName].ToString() : "99999999";
            // Empty text skips the service call, so Enter then leaves the edit as the base handler
            // left it.
            Carpa.Collections.IHashObject o = string.IsNullOrEmpty(wsed.Text) ? null : this.Service.QueryBaseInfo(typeid, wsed.Text);
            if (o != null)
            {
                wsed.Form.DataController.SetValue(wsed.DisplayField, o["fullname"].ToString());
                wsed.Value = o["typeid"].ToString();
                wsed.Text = o["fullname"].ToString();
                e.Cancel = true;
            }
        }
    }
}
