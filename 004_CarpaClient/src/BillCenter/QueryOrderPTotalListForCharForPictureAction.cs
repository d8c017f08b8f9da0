/*
 * A page action for a chart form that loads the form from a GAML resource and sets the chart's
 * decimal scale to 8 on initialization. It switches the chart mode when a radio button list
 * changes and saves the chart as an image on request.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Carpa;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.BillCenter.Proxy;
namespace CarpaClient.BillCenter
{
    public class QueryOrderPTotalListForCharForPictureAction : PageAction<QueryOrderPTotalListForCharForPictureForm, QueryOrderPTotalListForCharForPictureServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.chart.DecimalScale = 8;
        }
        internal void doRadioButtonListChange(Object sender, EventArgs e)
        {
            // The sender must be a RadioButtonList whose Value holds a ChartMode; any other sender
            // makes the `as` cast yield null, and the property access then throws.
            ChartMode mode = (ChartMode)(sender as RadioButtonList).Value;
            Form.chart.Mode = mode;
        }
        internal void DoSaveAs(Object sender, EventArgs e)
        {
            Form.chart.SaveImage();
        }
        public QueryOrderPTotalListForCharForPictureAction(QueryOrderPTotalListForCharForPictureForm form)
            : base(form)
        {
        }

        public QueryOrderPTotalListForCharForPictureAction()
            : base()
        {
        }

        protected override QueryOrderPTotalListForCharForPictureForm CreateForm()
        {
            // The form is built from the GAML file at this relative path, so renaming or moving
            // that file breaks form creation.
            return GamlReader.LoadForm<QueryOrderPTotalListForCharForPictureForm>("BillCenter/QueryOrderPTotalListForCharForPicture.gaml");
        }
    }
}
