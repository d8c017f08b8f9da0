/*
 * Puts four text editors and an OK button into internal fields by control name and routes the OK
 * click to GoodsMultiCodeSetAction.DoSure.
 */
using SelneFen.Other;
using GraspControls;
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Other
{
    public class GoodsMultiCodeSetForm : Form
    {
        internal TextEdit bfullname;
        internal TextEdit pfullname;
        internal TextEdit pusercode;
        internal TextEdit newcode;
        internal GraspButton btnOK;

        protected override void InitializeAction()
        {
            bfullname = GetControl<TextEdit>("bfullname");
            pfullname = GetControl<TextEdit>("pfullname");
            pusercode = GetControl<TextEdit>("pusercode");
            newcode = GetControl<TextEdit>("newcode");
            btnOK = GetControl<GraspButton>("btnOK");
            // The cast runs after every lookup, so a wrong Action type fails only once all fields
            // have been set.
            var action = (GoodsMultiCodeSetAction)this.Action;
            this.btnOK.Click += action.DoSure;
        }
    }

}
