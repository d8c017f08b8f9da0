using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    /// <summary>
    /// 内部往来历史统计 list (Account/InnerArHistoryQueryList.gaml), opened by its condition
    /// screen; as the current inner receivable list it drills into the history ledger and
    /// re-asks its conditions.
    /// </summary>
    public class InnerArHistoryQueryListAction : ReportBasePager<InnerArHistoryQueryListForm, InnerArHistoryQueryListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.enddate.Text = PageParams.GetValue<string>("enddate");
            Form.repLabel.Text = PageParams.GetValue<string>("sfullname", "") == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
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
            new DetailTwoTraveler("dstypeid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(InnerArHistoryQueryDetailAction)));
        }

        public void doInput(object sender, EventArgs e)
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(InnerArHistoryQueryInputAction)), Form);
        }

        public InnerArHistoryQueryListAction(InnerArHistoryQueryListForm form) : base(form) { }

        public InnerArHistoryQueryListAction() { }

        protected override InnerArHistoryQueryListForm CreateForm()
        {
            return GamlReader.LoadForm<InnerArHistoryQueryListForm>("Account/InnerArHistoryQueryList.gaml");
        }
    }
}
