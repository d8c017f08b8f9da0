using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClientScheme.Report
{
    /// <summary>
    /// The form of the report pages (Report/ReportBasePage.gaml): the title, four rows of bars
    /// above the grid (left and right), the base information tree beside the grid, the bottom
    /// bars and the print action; ReportPage fills them. Grid2 is the second grid under it that
    /// pages with detail lines fill (AppendGrid2Columns) and show.
    /// </summary>
    public class ReportBasePageForm : Form
    {
        internal TextLabel PageTitle;
        internal Label LabTitle;
        internal VPanel FormPanle;
        internal HPanel FirstLeft;
        internal HPanel FirstRight;
        internal HPanel SecondLeft;
        internal HPanel SecongRight;
        internal HPanel ThirdLeft;
        internal HPanel ThirdRight;
        internal HPanel FourthLeft;
        internal GraspBaseInfoTreeView BaseInfoTreeView;
        internal HSpacer BaseInfoTreeSpacer;
        internal GridBlock GridBlock;
        internal GraspGrid Grid;
        internal GraspGrid Grid2;
        internal HPanel BottomFirst;
        internal HPanel BottomLeft;
        internal HPanel BottomRightLeft;
        internal HPanel BottomRightRight;
        internal Button Screening;
        internal Button Print;
        internal Button Help;
        internal new Button Close;
        internal ReportAction PrintReport;
        internal HiddenField limit;
        internal HiddenField limittype;

        protected override void InitializeAction()
        {
            PageTitle = GetControl<TextLabel>("PageTitle");
            LabTitle = FindControl<Label>("LabTitle");
            FormPanle = FindControl<VPanel>("FormPanle");
            FirstLeft = GetControl<HPanel>("FirstLeft");
            FirstRight = GetControl<HPanel>("FirstRight");
            SecondLeft = GetControl<HPanel>("SecondLeft");
            SecongRight = GetControl<HPanel>("SecongRight");
            ThirdLeft = GetControl<HPanel>("ThirdLeft");
            ThirdRight = GetControl<HPanel>("ThirdRight");
            FourthLeft = FindControl<HPanel>("FourthLeft");
            BaseInfoTreeView = GetControl<GraspBaseInfoTreeView>("BaseInfoTreeView");
            BaseInfoTreeSpacer = GetControl<HSpacer>("BaseInfoTreeSpacer");
            GridBlock = FindControl<GridBlock>("GridBlock");
            Grid = GetControl<GraspGrid>("Grid");
            Grid2 = FindControl<GraspGrid>("Grid2");
            BottomFirst = FindControl<HPanel>("BottomFirst");
            BottomLeft = GetControl<HPanel>("BottomLeft");
            BottomRightLeft = GetControl<HPanel>("BottomRightLeft");
            BottomRightRight = GetControl<HPanel>("BottomRightRight");
            Screening = FindControl<Button>("Screening");
            Help = FindControl<Button>("Help");
            Close = FindControl<Button>("Close");
            Print = FindControl<Button>("Print");
            PrintReport = GetControl<ReportAction>("PrintReport");
            limit = GetControl<HiddenField>("limit");
            limittype = GetControl<HiddenField>("limittype");
        }
    }

    /// <summary>
    /// The form of the report pages whose grid the user edits (Report/BaseReportBasePage.gaml):
    /// the report form with a save button.
    /// </summary>
    public class BaseReportBasePageForm : ReportBasePageForm
    {
        internal Button SaveBtn;

        protected override void InitializeAction()
        {
            base.InitializeAction();
            SaveBtn = FindControl<Button>("SaveBtn");
        }
    }

    /// <summary>
    /// The form of the report pages that show a tree grid (Report/TreeReportBasePage.gaml), with a
    /// second grid's spacers.
    /// </summary>
    public class TreeReportBasePageForm : ReportBasePageForm
    {
        internal VSpacer SecondGridSpace;
        internal VSpacer FeeVs;

        protected override void InitializeAction()
        {
            base.InitializeAction();
            SecondGridSpace = FindControl<VSpacer>("SecondGridSpace");
            FeeVs = FindControl<VSpacer>("FeeVs");
        }
    }
}
