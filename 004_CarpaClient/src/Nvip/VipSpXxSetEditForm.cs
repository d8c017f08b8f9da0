/*
 * Loads nine NumberEdit controls and two drop-downs of VipSpXxSetEditForm by name. All nine number
 * edits share one Change handler, ValidData, on VipSpXxSetEditAction. The unittypeid drop-down
 * gets its own handler, and the button named "__button1" calls doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaServer.Common;

namespace CarpaClient.Nvip
{
    public class VipSpXxSetEditForm : Form
    {
        internal NumberEdit y1;
        internal NumberEdit y2;
        internal NumberEdit y3;
        internal NumberEdit y4;
        internal NumberEdit hy1;
        internal NumberEdit hy2;
        internal NumberEdit hy3;
        internal NumberEdit hy4;
        internal NumberEdit hy5;
        /// <summary>
        /// jf is fetched but gets no handler here.
        /// </summary>
        internal DropDownEdit jf;
        internal DropDownEdit unittypeid;

        protected override void InitializeAction()
        {
            this.y1 = base.GetControl<NumberEdit>("y1");
            this.y2 = base.GetControl<NumberEdit>("y2");
            this.y3 = base.GetControl<NumberEdit>("y3");
            this.y4 = base.GetControl<NumberEdit>("y4");
            this.hy1 = base.GetControl<NumberEdit>("hy1");
            this.hy2 = base.GetControl<NumberEdit>("hy2");
            this.hy3 = base.GetControl<NumberEdit>("hy3");
            this.hy4 = base.GetControl<NumberEdit>("hy4");
            this.hy5 = base.GetControl<NumberEdit>("hy5");
            this.jf = base.GetControl<DropDownEdit>("jf");
            this.unittypeid = base.GetControl<DropDownEdit>("unittypeid");
            Button btnConfirm = base.GetControl<Button>("__button1");

            VipSpXxSetEditAction action = (VipSpXxSetEditAction)this.Action;
            // One handler serves all nine edits, so ValidData runs once per change on any of them.
            // A field added later must be subscribed here too if it needs the same check.
            this.y1.Change += action.ValidData;
            this.y2.Change += action.ValidData;
            this.y3.Change += action.ValidData;
            this.y4.Change += action.ValidData;
            this.hy1.Change += action.ValidData;
            this.hy2.Change += action.ValidData;
            this.hy3.Change += action.ValidData;
            this.hy4.Change += action.ValidData;
            this.hy5.Change += action.ValidData;
            // unittypeid's Change goes to onUnitsChange rather than ValidData.
            this.unittypeid.Change += action.onUnitsChange;
            // doConfirm is the only Click handler in this form, tied to the button named
            // "__button1".
            btnConfirm.Click += action.doConfirm;
        }
    }
}
