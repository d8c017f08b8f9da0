/*
 * Runs the query step of a report pager whose form is loaded from a gaml definition. On confirm,
 * it either completes the form through DoOk or passes the form's saved data as page parameters to
 * a new DiyBillAction, opened as an MDI page, and then closes the query form.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Plug;
using CarpaServer.Test.DIYsys.Proxy;
namespace CarpaClient.Test.DIYsys
{
    public class QueryDiyBillAction : ReportBasePager<QueryDiyBillForm, QueryDiyBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

        }

        /// <summary>
        /// 确定处理
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            // When saveinput is on, the current inputs are registered as the default scheme before
            // either branch runs.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // A missing "notre" parameter defaults to an empty string, so only an explicit "1"
            // skips opening the bill page.
            if (PageParams.GetValue<string>("notre", "") == "1")
            {
                this.Form.DoOk();
            }
            else
            {
                Carpa.Collections.IHashObject obj = this.Form.SaveData();
                PageAction action = ObjectFactory.Create<PageAction>(typeof(DiyBillAction));
                action.PageParams = obj;
                action.ExecuteMDI();
                this.Form.Close();
            }
        }
        #region 构造方法
        public QueryDiyBillAction(QueryDiyBillForm form)
            : base(form)
        {

        }

        public QueryDiyBillAction() { }
        #endregion

        protected override QueryDiyBillForm CreateForm()
        {
            return GamlReader.LoadForm<QueryDiyBillForm>("Test/DIYsys/QueryDiyBill.gaml");
        }
    }
}
