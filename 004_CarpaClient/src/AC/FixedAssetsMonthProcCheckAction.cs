/*
 * Shows a month-end fixed-assets check report through the ReportBasePager base and lets the user
 * continue or abort. ignore ends the form with DoOk, while cancel only closes it. The layout is
 * loaded from a gaml file in CreateForm.
 */
using System;
using System.Windows;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.AC.Proxy;
using Carpa.Net;

namespace CarpaClient.AC
{
    public class FixedAssetsMonthProcCheckAction : ReportBasePager<FixedAssetsMonthProcCheckForm, FixedAssetsMonthProcCheckServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Ending through DoOk rather than Close is what separates this handler from cancel.
        /// </summary>
        internal void ignore(object sender, EventArgs e)
        {
            Form.DoOk();
        }

        internal void cancel(object sender, EventArgs e)
        {
            Form.Close();
        }

        public FixedAssetsMonthProcCheckAction(FixedAssetsMonthProcCheckForm form)
            : base(form)
        {
        }

        public FixedAssetsMonthProcCheckAction()
            : base()
        {
        }

        protected override FixedAssetsMonthProcCheckForm CreateForm()
        {
            return GamlReader.LoadForm<FixedAssetsMonthProcCheckForm>(@"AC/FixedAssetsMonthProcCheck.gaml");
        }
    }
}
