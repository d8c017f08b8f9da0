/*
 * Holds the fields of a small edit form that InitializeAction fills by name; Confirm's click and
 * the first hotkey both call DoConfirmClick, and the second hotkey calls DoAltC.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Base {
    public partial class LXtypeEditForm : Galbenia.Windows.Controls.Form {
        internal GraspControls.GraspTextEdit FullName;
        internal GraspControls.GraspTextEdit UserCode;
        internal Galbenia.Windows.Controls.CheckBox IncreaseNumber;
        internal GraspControls.GraspButton Confirm;
        internal Galbenia.Windows.Controls.CancelButton Cancel;
    }
}
