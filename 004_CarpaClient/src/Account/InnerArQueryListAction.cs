/*
 * Lists the inner receivable query results. The header shows the selected branch, or "所辖分支机构" when
 * none is chosen, and only when SysData.IfSType is set. Printing and export follow their limits.
 * The row handlers open detail and line pages for the selected row, and further buttons reopen the
 * query input or the history input as modal dialogs over this form.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Custom;

using CarpaClient.Common;
using SelneFen.Account;


namespace CarpaClient.Account
{
    public class InnerArQueryListAction : ReportBasePager<InnerArQueryListForm, InnerArQueryListServiceProxy>
    {
        #region frame
        public override void Initialize()
        {
            base.Initialize();

            // When sfullname is an empty string, the label falls back to the generic "所辖分支机构"
            // caption.
            Form.repLabel.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.repLabel.IsVisible = SysData.IfSType;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIE_STYPE_INNERARQUERY_PRINT;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIE_STYPE_INNERARQUERY_EXPORT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            // The detail page is keyed on the row's dstypeid and typeid fields.
            new DetailTwoTraveler("dstypeid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(InnerArQueryDetailAction)));
        }

        public void doShowLine(object sender, EventArgs e)
        {
            // Line view takes the stype, stypeid and typeid fields, and the literal "00000" is
            // passed as the last argument.
            new LineTwoTraveler("stype", "stypeid", "typeid", "00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(InnerArQueryLineAction)));
        }

        public void doInput(object sender, EventArgs e)
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(InnerArQueryInputAction)), Form);
        }

        public void doShowHistory(object sender, EventArgs e)
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(InnerArHistoryQueryInputAction)), Form);
        }
        #endregion

        #region constructor

        public InnerArQueryListAction(InnerArQueryListForm form) : base(form) { }

        public InnerArQueryListAction() { }

        protected override InnerArQueryListForm CreateForm()
        {
            return GamlReader.LoadForm<InnerArQueryListForm>("Account/InnerArQueryList.gaml");
        }
        #endregion
    }
}
