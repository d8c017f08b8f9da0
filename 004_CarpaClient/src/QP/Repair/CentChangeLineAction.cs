/*
 * Report pager for the JFDHCX query. Its export and print switches come from fixed Limit flags.
 * Its layout loads from a GAML resource. Row hover shows a tip line. doShowDetail opens a
 * CentChangeDetailAction page for the grid through DetailTwoTraveler, using the key names
 * "ptypeid" and "typeid".
 */
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.QP.Repair.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.QP.Repair
{
    public class CentChangeLineAction : ReportBasePager<CentChangeLineForm, CentChangeLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Both permission overrides return static Limit flags, so this page's data never changes
        /// whether export or print is allowed.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_QP_JFDHCX_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_QP_JFDHCX_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }
        public void doShowDetail(object sender, System.EventArgs e)
        {
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(CentChangeDetailAction)));
        }
        public CentChangeLineAction(CentChangeLineForm form) : base(form) { }
        public CentChangeLineAction() { }
        protected override CentChangeLineForm CreateForm()
        {
            return GamlReader.LoadForm<CentChangeLineForm>("QP/Repair/CentChangeLine.gaml");
        }
    }
}
