/*
 * Looks up this form's labels, text and drop-down editors, number editors, a memo and a confirm
 * button by name and keeps each in a typed internal field. InitializeAction also casts Action to
 * DSFDesignfmAction, which ties the form to that action type.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient;


namespace CarpaClient.Custom
{
    public class DSFDesignfmForm : Form
    {
        //初始化方法*
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            /// Start-UIMapper Generate Code ID1171350226#
            PromptLab = GetControl<Galbenia.Windows.Controls.Label>("PromptLab");
            TitleLab = GetControl<Galbenia.Windows.Controls.Label>("TitleLab");
            ShowName = GetControl<Galbenia.Windows.Controls.TextEdit>("ShowName");
            DataType = GetControl<Galbenia.Windows.Controls.DropDownEdit>("DataType");
            NumberType = GetControl<Galbenia.Windows.Controls.DropDownEdit>("NumberType");
            EdLenght = GetControl<Galbenia.Windows.Controls.NumberEdit>("EdLenght");
            EdDigit = GetControl<Galbenia.Windows.Controls.NumberEdit>("EdDigit");
            UserFormual = GetControl<GraspMemoEdit>("UserFormual");
            BtnConfirm = GetControl<GraspButton>("BtnConfirm");
            // The cast throws InvalidCastException unless Action is a DSFDesignfmAction, so
            // opening this form with any other action fails here.
            var formAction = (DSFDesignfmAction)Action;
            /// -
        }
        /// Start-UIMapper Generate Code ID1171350226@
        internal Galbenia.Windows.Controls.Label PromptLab;
        /// <summary>
        /// These fields are internal, so other code in the same assembly can read the user's
        /// entries through them.
        /// </summary>
        internal Galbenia.Windows.Controls.Label TitleLab;
        internal Galbenia.Windows.Controls.TextEdit ShowName;
        internal Galbenia.Windows.Controls.DropDownEdit DataType;
        internal Galbenia.Windows.Controls.DropDownEdit NumberType;
        internal Galbenia.Windows.Controls.NumberEdit EdLenght;
        internal Galbenia.Windows.Controls.NumberEdit EdDigit;
        internal GraspControls.GraspMemoEdit UserFormual;
        internal GraspControls.GraspButton BtnConfirm;
        // End-UIMapper Generate Code ID1171350226
    }
}
