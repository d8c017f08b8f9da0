/*
 * Shows the extended details of a business unit in a form loaded from GAML. Initialize shows or
 * hides each contact, address, bank, tax, discount and limit field according to a matching flag in
 * CarpaClient.Limit. Visibility is therefore decided once, each time the page initialises. The OK
 * handler only hands over to the form's own DoOk.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account {
    /// <summary>
    /// ArApExtendBtypeDetailsAction操作实现
    /// </summary>
    public class ArApExtendBtypeDetailsAction : PageAction<ArApExtendBtypeDetailsForm, ArApExtendBtypeDetailsServiceProxy> {
        public ArApExtendBtypeDetailsAction(ArApExtendBtypeDetailsForm form) : base(form) {
        }

        public ArApExtendBtypeDetailsAction() {
        }

        protected override ArApExtendBtypeDetailsForm CreateForm() {
            return GamlReader.LoadForm<ArApExtendBtypeDetailsForm>("Account/ArApExtendBtypeDetails.gaml");
        }

        public override void Initialize() {
            // Visibility is applied after the base setup, so any visibility the base step gives
            // these controls is overwritten here.
            base.Initialize();
            // Each field takes its flag as is: true shows it and false hides it. Fields not named
            // in this list keep their visibility untouched.
            Form.pycode.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_PYCODE;
            Form.tel1.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_TELEPHPONE1;
            Form.tel2.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_TELEPHPONE2;
            Form.tel3.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_TELEPHPONE3;
            Form.telandaddress.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_ADDRESS;
            Form.postcode.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_ZIPCODE;
            Form.www.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_WEBSITE;
            Form.email.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_EMAIL;
            Form.fax.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_FAX;
            Form.areatypeid.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_AREA;
            Form.taxnumber.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_TARIFF;
            Form.bank.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_ACCOUNTNAME;
            Form.bankname.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_OPENBANK;
            Form.bankandacount.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_ACCOUNTID;
            Form.comment.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_COMMENT;
            Form.etypeid.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_ETYPEID;
            Form.linkman1.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_LINKMAN1;
            Form.linktel1.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_LINK1TELPHONE;
            Form.linkmobile1.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_LINK1MOBYPHONE;
            Form.linkman2.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_LINKMAN2;
            Form.linktel2.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_LINK2TELPHONE;
            Form.linkmobile2.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_LINK2MOBYPHONE;
            // The province, city and county fields use the LIMIT_BTYPE_GHS flags rather than the
            // LIMIT_EXPANSION_DENOMINATED group that drives the other fields.
            Form.sheng.IsVisible = CarpaClient.Limit.LIMIT_BTYPE_GHS_SHENG;
            Form.shi.IsVisible = CarpaClient.Limit.LIMIT_BTYPE_GHS_SHI;
            Form.xian.IsVisible = CarpaClient.Limit.LIMIT_BTYPE_GHS_XIAN;
            //对账限损，付款限损限制隐藏
            Form.ckarlimittime.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_ARLIMIT;
            Form.ckpaymentltime.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_APLIMIT;
            //零售折扣和进货折扣限制隐藏
            Form.salezekou.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_SALEDISCOUNT;
            Form.buyzekou.IsVisible = CarpaClient.Limit.LIMIT_EXPANSION_DENOMINATED_BUYDISCOUNT;
        }

        /// <summary>
        /// OK does no checking of its own here; closing and result handling are left to the form's
        /// DoOk.
        /// </summary>
        internal void doOk(object sender, EventArgs e) {
            Form.DoOk();
        }
    }
}
