/*
 * Holds the controls of a custom field design dialog; InitializeAction fetches each by name and
 * wires only ViewLog and Confirm clicks to CustomBaseInfoDesignAction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

using Galbenia.Windows.Controls.Primitives;

using System.Windows.Browser;

namespace CarpaClient.Custom {
    public partial class CustomBaseInfoDesignForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.Label PageTitle;
        internal Galbenia.Windows.Controls.TextEdit BsfCaption;
        internal Galbenia.Windows.Controls.DropDownEdit DataType;
        internal Galbenia.Windows.Controls.DropDownEdit NumberType;
        /// <summary>
        /// NumberTypeVsp, LengthVsp, DigitVsp and ExpressVisibleVsp follow the controls they are
        /// named after and, like DataType, get no handlers here.
        /// </summary>
        internal Galbenia.Windows.Controls.VSpacer NumberTypeVsp;
        internal Galbenia.Windows.Controls.NumberEdit Length;
        internal Galbenia.Windows.Controls.VSpacer LengthVsp;
        internal Galbenia.Windows.Controls.NumberEdit Digit;
        internal Galbenia.Windows.Controls.VSpacer DigitVsp;
        internal Galbenia.Windows.Controls.CheckBox ExpressVisible;
        internal Galbenia.Windows.Controls.VSpacer ExpressVisibleVsp;
        internal Galbenia.Windows.Controls.CheckBox Must;
        internal GraspControls.GraspButton ViewLog;
        internal GraspControls.GraspButton Confirm;
    }
}
