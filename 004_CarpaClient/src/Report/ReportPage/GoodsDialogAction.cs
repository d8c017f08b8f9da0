/*
 * Shows a dialog loaded from a gaml file, and on confirm it replaces PageParams with the form's
 * saved data and closes with OK.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls.Primitives;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaServer.Report.ReportPage.Proxy;

namespace CarpaClient.Report.ReportPage
{
    public class GoodsDialogAction : PageAction<GoodsDialogForm, GoodsDialogServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        internal void DoConfirm(object sender, EventArgs e)
        {
            // PageParams is assigned before DoOk, so the saved data is already in place when the
            // dialog closes.
            PageParams = Form.SaveData();
            Form.DoOk();
        }
        public GoodsDialogAction(GoodsDialogForm form)
            : base(form)
        {

        }
        public GoodsDialogAction()
            : base()
        {
        }
        protected override GoodsDialogForm CreateForm()
        {
            return GamlReader.LoadForm<GoodsDialogForm>("Report/ReportPage/GoodsDialog.gaml");
        }
    }
}
