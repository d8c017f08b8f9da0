/*
 * Lets the user pick a row in a grid, copies that row's fullname, usercode, typeid and fdc into
 * the form's fields, and closes the page with OK. The page title depends on the "flag" page
 * parameter.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Account;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using System;

namespace CarpaClient.Account
{
    /// <summary>
    /// 「AcMulColEdtSelector页面Action类」
    /// </summary>
    public class AcMulColEdtSelectorAction : PageAction<AcMulColEdtSelectorForm, AcMulColEdtSelectorServiceProxy>
    {
        #region 方法
        public override void Initialize()
        {
            base.Initialize();
            // A "flag" of "1" gives the account-selection title, and any other value gives the
            // auxiliary-item title. ToString is called on the parameter without a null check.
            if (PageParams["flag"].ToString().Equals("1")) Form.title.Text = "科目选择"; 
            else Form.title.Text="辅助核算项选择";
        }
        public void doRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            // A double-click with no selected row does nothing, so the page stays open.
            if (data == null) return;
            this.Form.fullname.Value = data["fullname"].ToString();
            this.Form.usercode.Value = data["usercode"].ToString();
            this.Form.typeid.Value = data["typeid"].ToString();
            this.Form.fdc.Value = data["fdc"].ToString();
            // The fields are filled before DoOk so that whatever handles the form's Ok can read
            // the picked values from the form.
            this.Form.DoOk();
        }
        public AcMulColEdtSelectorAction(AcMulColEdtSelectorForm form)
            : base(form)
        {
        }
        public AcMulColEdtSelectorAction()
        { }
        protected override AcMulColEdtSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<AcMulColEdtSelectorForm>("Account/AcMulColEdtSelector.gaml");
        }
        #endregion
    }
}
