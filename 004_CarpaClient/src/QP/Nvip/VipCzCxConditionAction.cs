using System;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Nvip.Proxy;
using SelneFen.QP.Nvip;

namespace CarpaClient.QP.Nvip
{
    /// <summary>
    /// 会员充值查询（isaddvalues 1，进 VipAddValuesQueryAction）与会员维权查询（进 VipCzDetailAction）的条件；
    /// notre 1 时只把条件交回打开它的页面。
    /// </summary>
    public class VipCzCxConditionAction : ReportBasePager<VipCzCxConditionForm, VipCzCxConditionServiceProxy>
    {
        private bool IsAddValues
        {
            get { return PageParams.GetValue<string>("isaddvalues", string.Empty) == "1"; }
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            Form.IsAddValues.Value = IsAddValues ? "1" : "0";
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doBillDataSelectorInitV(object sender, EventArgs e)
        {
            SelectorEdit selectorEdit = (SelectorEdit)sender;
            string filterText = selectorEdit.IsEnterPressed && selectorEdit.IsTextChanged ? selectorEdit.Text : "";
            selectorEdit.SelectorPageParams["filterstr"] = filterText;
            selectorEdit.SelectorPage = "~/Nvip/VipCzKh.gaml";
        }

        public void doBillDataSelectorSelectedV(object sender, SelectorSelectedEventArgs e)
        {
            IHashObject selected = e.Form.SaveData();
            SelectorEdit selectorEdit = (SelectorEdit)sender;
            selectorEdit.Form.DataController.SetValue(selectorEdit.DisplayField, selected["fullname"].ToString());
            selectorEdit.Text = selected["fullname"].ToString();
            selectorEdit.Value = selected["typeid"].ToString();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            data["startdate"] = DateUtils.DateToStr(data["startdate"]);
            data["enddate"] = DateUtils.DateToStr(data["enddate"]);
            data["sfullname"] = Form.stypeFullName.Text;
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            if (PageParams.GetValue<string>("notre", string.Empty) == "1")
            {
                Form.DoOk();
            }
            else
            {
                Type target = IsAddValues ? typeof(VipAddValuesQueryAction) : typeof(VipCzDetailAction);
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(target), data, Form);
            }
        }

        public VipCzCxConditionAction(VipCzCxConditionForm form) : base(form) { }

        public VipCzCxConditionAction() { }

        protected override VipCzCxConditionForm CreateForm()
        {
            return GamlReader.LoadForm<VipCzCxConditionForm>("QP/Nvip/VipCzCxCondition.gaml");
        }
    }
}
