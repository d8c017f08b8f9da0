/*
 * Looks up each control of the report view by its layout name and keeps the selectors, drop-downs
 * and grid in fields. It then hands events to the form's action: the button's click goes to
 * ShowData, and the grid's CellRendering and AfterDataBind go to DoCellRendering and
 * DoAfterDataBind.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.SalePlan
{
    #region SalePlanFinishReportResultForm
    /// <summary>
    ///  销售计划完成情况表 View
    /// </summary>
    public class SalePlanFinishReportResultForm : Form
    {
        internal XWSelectorEdit branchid;
        internal XWSelectorEdit etype;
        internal DropDownEdit nupname;
        internal DropDownEdit nnowname;
        internal DropDownEdit compare;
        internal XWGrid xwgrid;

        /// <summary>
        /// Initializes the action.
        /// </summary>
        protected override void InitializeAction()
        {
            this.branchid = GetControl<XWSelectorEdit>("branchid");
			this.etype = GetControl<XWSelectorEdit>("etype");
			this.nupname = GetControl<DropDownEdit>("nupname");
			this.nnowname = GetControl<DropDownEdit>("nnowname");
			this.compare = GetControl<DropDownEdit>("compare");
			this.xwgrid = GetControl<XWGrid>("xwgrid");
			Button __button1 = GetControl<Button>("__button1"); 
                // The cast throws InvalidCastException if Action is any other type, and it runs
                // before any handler is attached.
                var __action = (SalePlanFinishReportResultAction)Action;
                __button1.Click += __action.ShowData;
                this.xwgrid.CellRendering += __action.DoCellRendering;
                this.xwgrid.AfterDataBind += __action.DoAfterDataBind;
        }

    }
    #endregion
}
