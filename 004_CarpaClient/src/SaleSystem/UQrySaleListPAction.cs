/*
 * Backs a sales list page whose logic lives in two handlers. doShowMonth opens a bar-drawing
 * action through LineTwoTraveler, and doShowDetail opens the detail page as an MDI window with
 * this page's parameters.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
namespace CarpaClient.SaleSystem
{
    public class UQrySaleListPAction : global::Galbenia.Windows.Controls.PageAction<UQrySaleListPForm, global::CarpaServer.SaleSystem.Proxy.UQrySaleListPServiceProxy>
    {
        public UQrySaleListPAction(UQrySaleListPForm form)
            : base(form)
        {
        }

        public UQrySaleListPAction()
        {
        }

        protected override UQrySaleListPForm CreateForm()
        {
            return GamlReader.LoadForm<UQrySaleListPForm>("SaleSystem/UQrySaleListP.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doShowMonth(object sender, EventArgs e)
        {
            // The traveler is built on the ptype, parid and ptypeid field names and shows
            // UGetDrawBarAction for Form.grid in Modaless mode.
            LineTwoTraveler lt = new LineTwoTraveler("ptype", "parid", "ptypeid", "00000");
            lt.ShowLine(Form.grid, new UGetDrawBarAction(), "Modaless");
        }

        internal void doShowDetail(object sender, EventArgs e)
        {
            // The detail action is given this page's PageParams object before it runs as an MDI
            // child.
            PageAction aa = new UQrySaleListPDetailAction();
            IHashObject i = Form.PageParams;
            aa.PageParams = i;
            aa.ExecuteMDI();
        }
    }
}
