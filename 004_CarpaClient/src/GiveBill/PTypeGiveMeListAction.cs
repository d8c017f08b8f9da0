/*
 * A paged report action backs the goods give-me list form, mirroring the give list action. It
 * masks the cost columns by permission, shows the date range from page parameters, and opens the
 * PTypeGiveMe detail and line pages for the selected row. It opens the condition dialog with ntype
 * "2". Unlike the give list, it passes no category filter to the pages it opens.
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

    public class PTypeGiveMeListAction : ReportBasePager<PTypeGiveMeListForm, PTypeGiveMeListServiceProxy>
    {
        public PTypeGiveMeListAction(PTypeGiveMeListForm form) : base(form)
        {
        }

        public PTypeGiveMeListAction()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            // startdate and enddate must be present and parseable by Convert.ToDateTime. They are
            // shown in the culture's short date format.
            this.Form.startdate.Text = Convert.ToDateTime(this.PageParams["startdate"].ToString()).ToShortDateString();
            this.Form.enddate.Text = Convert.ToDateTime(this.PageParams["enddate"].ToString()).ToShortDateString();
            // Cost price and cost total show asterisks when the user lacks the cost-price
            // permission.
            this.Form.grid.Columns["costprice"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";
            this.Form.grid.Columns["costtotal"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            // The detail page is built through ObjectFactory and opened directly, with no extra
            // page parameters copied in.
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(PTypeGiveMeDetailAction), new object[0]), this.Form.Action);
        }

        public void doShowLine(object sender, EventArgs e)
        {
            // The line page gets no category filter. The traveler uses the grid's selected row
            // with the given column names and literal arguments.
            new LineTwoTraveler("ptype", "ptypeid", "typeid", "00000").ShowLine(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(PTypeGiveMeLineAction), new object[0]));
        }

        public void doInput(object sender, EventArgs e)
        {
            IHashObject obj2 = new HashObject();
            // ntype "2" tells the shared condition dialog that the give-me list opened it, as
            // opposed to "1" from the give list.
            obj2["ntype"] = "2";
            obj2["flag"] = "p";
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(ConditionInputAction), new object[0]), obj2, this.Form);
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_GIVEME_P_VCHTYPE_EXPORT;
        }

        protected override PTypeGiveMeListForm CreateForm()
        {
            return GamlReader.LoadForm<PTypeGiveMeListForm>("GiveBill/PTypeGiveMeList.gaml");
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_GIVEME_P_VCHTYPE_PRINT;
        }
    }
}
