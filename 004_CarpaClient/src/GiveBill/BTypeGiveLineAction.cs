using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.GiveBill
{
    /// <summary>
    /// 往来对账汇总表 of one business partner's gifts (opened from BTypeGiveListAction's trend view),
    /// as BTypeGiveMeLineAction is for gifts received: zero-quantity lines can be shown or hidden,
    /// and a row opens its detail.
    /// </summary>
    public class BTypeGiveLineAction : ReportBasePager<BTypeGiveLineForm, CarpaServer.GiveBill.Proxy.BTypeGiveLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.btnShowZero.IsVisible = false;
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_GIVE_B_VCHTYPE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_GIVE_B_VCHTYPE_PRINT;
        }

        /// <summary>
        /// Shows the zero-quantity lines; the other button then hides them again.
        /// </summary>
        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            IHashObject param = Form.grid.Pager.QueryParams.Clone();
            param["showZero"] = "1";
            Form.btnHiddenZero.IsVisible = false;
            Form.btnShowZero.IsVisible = true;
            Form.grid.Pager.Refresh(param);
        }

        public void doShowZeroQty(object sender, EventArgs e)
        {
            IHashObject param = Form.grid.Pager.QueryParams.Clone();
            param["showZero"] = "0";
            Form.btnHiddenZero.IsVisible = true;
            Form.btnShowZero.IsVisible = false;
            Form.grid.Pager.Refresh(param);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            new DetailTwoTraveler("dealbtypeid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(BTypeGiveDetailAction)));
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        public BTypeGiveLineAction(BTypeGiveLineForm form) : base(form)
        {
        }

        public BTypeGiveLineAction()
        {
        }

        protected override BTypeGiveLineForm CreateForm()
        {
            return GamlReader.LoadForm<BTypeGiveLineForm>("GiveBill/BTypeGiveLine.gaml");
        }
    }
}
