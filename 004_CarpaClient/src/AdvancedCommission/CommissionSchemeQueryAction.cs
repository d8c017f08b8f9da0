/*
 * A query dialog for commission schemes. Initialize sets the bill state and use state selectors to
 * 0. doConfirm copies seven named fields from a clone of the form data into a new search hash and
 * optionally saves the input as the default scheme. Unless "notre" is 1, it then opens
 * CommissionSchemeListAction with that hash, and it closes the dialog with OK in either case.
 */
using System;
using CarpaServer.AdvancedCommission.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.AdvancedCommission
{
    public class CommissionSchemeQueryAction : ReportBasePager<CommissionSchemeQueryForm, CommissionSchemeQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.BillState.Value = 0;
            Form.UseState.Value = 0;
        }
        #region 功能按钮

        /// <summary>
        /// 表格方案-查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doConfirm(object sender, EventArgs e)
        {
            // The fields are read from a clone of the saved form data, not from the form itself.
            IHashObject condition = Form.SaveData(false, true).Clone(true);
            IHashObject searchParams = new HashObject();
            searchParams["schemename"] = condition.GetValue<string>("schemename");
            // Only stypeid has an explicit default, an empty string, when the field is missing.
            searchParams["stypeid"] = condition.GetValue<string>("stypeid", "");
            searchParams["commissionruleid"] = condition.GetValue<string>("commissionruleid");
            searchParams["referenceplanid"] = condition.GetValue<string>("referenceplanid");
            searchParams["comment"] = condition.GetValue<string>("comment");
            searchParams["billstate"] = condition.GetValue<string>("billstate");
            searchParams["usestate"] = condition.GetValue<string>("usestate");
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);


            // "notre" defaults to 0, so the list page opens unless the caller passes 1.
            if (PageParams.GetValue<int>("notre", 0) == 1)
            {
                Form.DoOk();
            }
            else
            {
                // The list page receives only the seven copied fields as its page parameters.
                PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(CommissionSchemeListAction));
                pageAction.PageParams = searchParams;
                pageAction.ExecuteMDI();
                Form.DoOk();
            }

        }

        #endregion
        public CommissionSchemeQueryAction() : base() { }

        public CommissionSchemeQueryAction(CommissionSchemeQueryForm form)
            : base(form)
        {
        }

        protected override CommissionSchemeQueryForm CreateForm()
        {
            CommissionSchemeQueryForm form = GamlReader.LoadForm<CommissionSchemeQueryForm>("AdvancedCommission/CommissionSchemeQuery.gaml");
            return form;
        }
    }
}
