/*
 * Configures the opening-balance edit form for one business unit as either a receivable or a
 * payable variant, based on the "bTypeLx" page parameter. The value "1" selects receivable wording
 * for the title, report name, field labels and grid captions, and any other value selects payable
 * wording. CreateForm loads the layout from its GAML file. Initialize then copies the unit id and
 * variant into form fields and shows or hides parts of the layout from system-wide settings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Service.Proxy;
using CarpaServer.Stock.Proxy;
using CarpaServer.Base.Proxy;
using Galbenia.Common;
using CarpaClient.Stock;
using Galbenia.Windows.Common;

namespace CarpaClient.Service
{
    public class BtypeStartEditAction : PageAction<BtypeStartEditForm, BtypeStartEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Both parameters are read with ToString, so "typeid" and "bTypeLx" are expected to be
            // set before Initialize runs.
            Form.typeid.Value = this.PageParams["typeid"].ToString();
            Form.bTypeLx.Value = this.PageParams["bTypeLx"].ToString();
            this.Form.Title = PageParams["bTypeLx"].ToString() == "1" ? "应收期初" : "应付期初";
            this.Form.repName.Text = PageParams["bTypeLx"].ToString() == "1" ? "应收期初" : "应付期初";
            this.Form.total.Label = PageParams["bTypeLx"].ToString() == "1" ? "期初应收：" : "期初应付：";
            this.Form.pretotal.Label = PageParams["bTypeLx"].ToString() == "1" ? "期初预收：" : "期初预付：";
            this.Form.sTypeHPanel.IsVisible = SysData.IfSType;
            this.Form.grid.Columns["totalname"].Caption = PageParams["bTypeLx"].ToString() == "1" ? "期初应收" : "期初应付";
            this.Form.grid.Columns["pretotalname"].Caption = PageParams["bTypeLx"].ToString() == "1" ? "期初预收" : "期初预付";
            this.Form.grid.IsVisible = SysData.IsForeignCurrency;
        }
        public BtypeStartEditAction(BtypeStartEditForm form)
            : base(form)
        {

        }
        public BtypeStartEditAction()
            : base()
        {

        }

        protected override BtypeStartEditForm CreateForm()
        {
            return GamlReader.LoadForm<BtypeStartEditForm>("Service/BtypeStartEdit.gaml");
        }

    }
}
