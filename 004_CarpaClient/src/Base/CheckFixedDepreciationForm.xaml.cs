/*
 * Declares the controls of a grid dialog; the Designer partial fills each field by name through
 * GetControl and routes form Loading and the Confirm click to CheckFixedDepreciationAction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Base {
    public partial class CheckFixedDepreciationForm : Galbenia.Windows.Controls.Form {
        internal GraspControls.GraspGrid Grid;
        internal Galbenia.Windows.Controls.HPanel BottomLeft;
        internal GraspControls.GraspButton Confirm;
        internal Galbenia.Windows.Controls.CancelButton Cancel;
    }
}
