// written after BuyBackBillAction, which it cannot derive from (its form is another class): only what its form wires that GoodsBillAction lacks and the values it differs in
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Vch.PriceRules;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 暂估退货单 (page ~/Vch/AppraisalBackBill.gaml, bill type 401; menu LIMIT_BUYBILL_TEMPESBACKBILL):
    /// the estimated-stock side of the purchase return (BuyBackBillAction), whose form wires the
    /// same handlers; the shared ones are GoodsBillAction's.
    /// </summary>
    public class AppraisalBackBillAction : GoodsBillAction<AppraisalBackBillForm, AppraisalBackBillServiceProxy>
    {
        public AppraisalBackBillAction(AppraisalBackBillForm form)
            : base(form)
        {
        }

        public AppraisalBackBillAction()
        {
        }

        protected override AppraisalBackBillForm CreateForm()
        {
            return GamlReader.LoadForm<AppraisalBackBillForm>("Vch/AppraisalBackBill.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The purchase prices (BuyBackBillAction's price handler), after base initialisation.
            PriceHandler = BuyPriceHandlerFacotry.Default.Create(Pack, GridCalcRunner);
        }

        protected override void InitlizeIniBill()
        {
            // Only when isini is exactly "1" does the form switch to the opening, unsettled return
            // layout.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
            {
                base.InitlizeIniBill();
                // A throwaway button stands in when LoadBuyBill is missing, so hiding it never
                // throws.
                var wfd = ((Form.FindControl<Button>("LoadBuyBill")) ?? new Button());
                wfd.IsVisible = false;

                Pack.Grid.Columns["completeqty"].IsVisible = true;
                Form.Title = "期初未结算暂估退货单";
                Pack.lblTitle.Text = "期初未结算暂估退货单";
                // Import remains visible only if it already was and the user has opening-bill
                // import permission.
                Form.Import.IsVisible = Form.Import.IsVisible && Limit.LIMIT_INI_BILLS_IMPORT;
                (Form.Grid.FindColumn("goodsnumber") as XWSelectorColumn).AllowHandInput = true;
                Form.IsNeedTransport.IsVisible = false;
            }
        }

        /// <summary>
        /// 当单据被装载后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnLoaded(object sender, EventArgs e)
        {
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1" &&
                PageParams.ContainsKey("dr"))
            {
                ImportData(sender, e);
            }
            // Only drafts go on; a draft flagged isyapi locks supplier and currency and hides
            // draft loading.
            if (!Convert.ToBoolean(ServerContext["ifDraft"])) return;
            bool isyapi = Form.isyapi.Value != null && Form.isyapi.Value.ToString() == "1";
            if (isyapi)
            {
                Form.Btype.IsReadOnly = true;
                Form.Denominated.IsReadOnly = true;
                Form.Currency.IsReadOnly = true;
                Form.LoadDraft.IsVisible = false;
                // Raising the branch change reapplies branch-dependent settings for the locked
                // draft.
                Form.Subsite.RaiseChange();
            }
        }

        public void doBackKtypeChange(object sender, EventArgs e)
        {
            BackKtypeChange(sender, e, Service.GetKtypeInfo);
        }

        public void doImport(object sender, EventArgs e)
        {
            ImportTemplateRows("暂估退货单模版.xml");
        }

        //导入期初未结算暂估退货单
        public void ImportData(object sender, EventArgs e)
        {
            SendImportTemplate(Service.IfValidateAccount(), "期初未结算暂估退货单导入模板.xml");
        }
    }
}
