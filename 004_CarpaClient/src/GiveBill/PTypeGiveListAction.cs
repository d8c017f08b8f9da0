/*
 * A paged report action backs a goods give list form. Initialize fills the date labels from the
 * page parameters and masks the cost columns unless the user may see cost prices. The row handlers
 * open the detail and line pages, both carrying the current "ptypecategoryid" filter. doInput
 * opens a condition input dialog. The export and print permissions come from the
 * LIMIT_GIVE_P_VCHTYPE flags.
 */
namespace CarpaClient.GiveBill
{
    using CarpaClient.Common;
    using CarpaClient.Plug;
    using CarpaServer.GiveBill.Proxy;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using System;
    using SelneFen.GiveBill;

    public class PTypeGiveListAction : ReportBasePager<PTypeGiveListForm, PTypeGiveListServiceProxy>
    {
        public PTypeGiveListAction(PTypeGiveListForm form) : base(form)
        {
        }

        public PTypeGiveListAction()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            // Each date parameter is turned into text, parsed with Convert.ToDateTime and shown in
            // the current culture's short date format, so startdate and enddate must hold
            // parseable dates before Initialize runs.
            this.Form.startdate.Text = Convert.ToDateTime(this.PageParams["startdate"].ToString()).ToShortDateString();
            this.Form.enddate.Text = Convert.ToDateTime(this.PageParams["enddate"].ToString()).ToShortDateString();
            // Without the cost-price permission, the cost price and cost total columns get
            // asterisks as replacement text.
            this.Form.grid.Columns["costprice"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";
            this.Form.grid.Columns["costtotal"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            // The detail action comes from ObjectFactory rather than a constructor. It receives
            // this page's category filter before the traveler opens it for the selected grid row.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PTypeGiveDetailAction), new object[0]);
            action.PageParams["ptypecategoryid"] = this.PageParams.GetValue<string>("ptypecategoryid");
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(this.Form.grid, action, this.Form.Action);
        }

        public void doShowLine(object sender, EventArgs e)
        {
            // The line page also gets the category filter copied in before LineTwoTraveler shows
            // it. The traveler is given the column names and literal arguments shown.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PTypeGiveLineAction), new object[0]);
            action.PageParams["ptypecategoryid"] = this.PageParams.GetValue<string>("ptypecategoryid");
            new LineTwoTraveler("ptype", "ptypeid", "typeid", "00000").ShowLine(this.Form.grid, action);
        }

        public void doInput(object sender, EventArgs e)
        {
            // The condition dialog is told which list opened it: ntype "1" here and flag "p". The
            // GiveMe list passes "2" instead. The dialog runs modally over this form.
            IHashObject obj2 = new HashObject();
            obj2["ntype"] = "1";
            obj2["flag"] = "p";
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(ConditionInputAction), new object[0]), obj2, this.Form);
        }

        public override bool ExportLimit()
        {
            // Export is allowed only when this give-list export permission flag is set. PrintLimit
            // does the same with its print flag.
            return Limit.LIMIT_GIVE_P_VCHTYPE_EXPORT;
        }

        protected override PTypeGiveListForm CreateForm()
        {
            return GamlReader.LoadForm<PTypeGiveListForm>("GiveBill/PTypeGiveList.gaml");
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_GIVE_P_VCHTYPE_PRINT;
        }
    }
}
