/*
 * Editor form for a column definition that binds a name box, two drop-downs, a parameter list, a
 * day count and a confirm button by name. Only the form's Loading event is forwarded, to
 * AssitDataColEditorAction.DoLoading. No handler is attached here to any control, BtnConfirm
 * included.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Custom
{
    public class AssitDataColEditorForm : Form
    {
        internal TextEdit ShowName;
        internal DropDownEdit BusyType;
        internal ListBox ParamList;
        internal DropDownEdit ParamType;
        internal NumberEdit Days;
        internal GraspControls.GraspButton BtnConfirm;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            ShowName = GetControl<TextEdit>("ShowName");
            BusyType = GetControl<DropDownEdit>("BusyType");
            ParamList = GetControl<ListBox>("ParamList");
            ParamType = GetControl<DropDownEdit>("ParamType");
            Days = GetControl<NumberEdit>("Days");
            BtnConfirm = GetControl<GraspControls.GraspButton>("BtnConfirm");

            AssitDataColEditorAction action = (AssitDataColEditorAction)Action;
            Loading += action.DoLoading;
        }

        public AssitDataColEditorForm()
        {
        }
    }
}
