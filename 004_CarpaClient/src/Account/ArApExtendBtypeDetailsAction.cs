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
            base.Initialize();
            Form.pycode.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_PYCODE;
            Form.tel1.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_TELEPHPONE1;
            Form.tel2.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_TELEPHPONE2;
            Form.tel3.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_TELEPHPONE3;
            Form.telandaddress.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_ADDRESS;
            Form.postcode.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_ZIPCODE;
            Form.www.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_WEBSITE;
            Form.email.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_EMAIL;
            Form.fax.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_FAX;
            Form.areatypeid.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_AREA;
            Form.taxnumber.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_TARIFF;
            Form.bank.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_ACCOUNTNAME;
            Form.bankname.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_OPENBANK;
            Form.bankandacount.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_ACCOUNTID;
            Form.comment.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_COMMENT;
            Form.etypeid.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_ETYPEID;
            Form.linkman1.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_LINKMAN1;
            Form.linktel1.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_LINK1TELPHONE;
            Form.linkmobile1.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_LINK1MOBYPHONE;
            Form.linkman2.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_LINKMAN2;
            Form.linktel2.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_LINK2TELPHONE;
            Form.linkmobile2.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_LINK2MOBYPHONE;
            Form.sheng.IsVisible = Carpa.Client.Utils.Limit.LIMIT_BTYPE_GHS_SHENG;
            Form.shi.IsVisible = Carpa.Client.Utils.Limit.LIMIT_BTYPE_GHS_SHI;
            Form.xian.IsVisible = Carpa.Client.Utils.Limit.LIMIT_BTYPE_GHS_XIAN;
            //对账限损，付款限损限制隐藏
            Form.ckarlimittime.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_ARLIMIT;
            Form.ckpaymentltime.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_APLIMIT;
            //零售折扣和进货折扣限制隐藏
            Form.salezekou.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_SALEDISCOUNT;
            Form.buyzekou.IsVisible = Carpa.Client.Utils.Limit.LIMIT_EXPANSION_DENOMINATED_BUYDISCOUNT;
        }

        internal void doOk(object sender, EventArgs e) {
            Form.DoOk();
        }
    }
}
