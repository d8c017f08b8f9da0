using System;
using System.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Base
{
    /// <summary>
    /// Lists the fixed-asset depreciation that the month end found (MonthEndAction passes it as
    /// "CheckExistFixedDepreciationList"); Confirm sets result, which MonthEndAction reads when the
    /// form has closed to go on with the month end.
    /// </summary>
    public class CheckFixedDepreciationAction : PageAction<CheckFixedDepreciationForm>
    {
        public bool result;

        public CheckFixedDepreciationAction(CheckFixedDepreciationForm form)
            : base(form)
        {
        }

        public CheckFixedDepreciationAction()
        {
        }

        protected override CheckFixedDepreciationForm CreateForm()
        {
            return GamlReader.LoadForm<CheckFixedDepreciationForm>("Base/CheckFixedDepreciation.gaml");
        }

        internal void DoLoading(object sender, EventArgs e)
        {
            Form.Grid.DataSource = PageParams["CheckExistFixedDepreciationList"] as IList;
        }

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            result = true;
            Form.Close();
        }
    }
}
