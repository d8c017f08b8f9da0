/*
 * Looks up the text fields and buttons of a web publishing form by name and hands the three button
 * clicks to a PubWebAction. The eight text edits are kept as internal fields. The two plain
 * buttons and the grasp button are held only in locals, just long enough to attach their handlers,
 * so the form keeps no other reference to them.
 */
using CarpaClient.Cloud;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using System.Diagnostics;
using Newtonsoft.Json.Linq;
using System.Json;
using GraspControls;


namespace SelneFen.Cloud
{
    public class PubWebForm : Galbenia.Windows.Controls.Form
    {
        internal GraspControls.GraspTextEdit IIsName;
        internal GraspControls.GraspTextEdit Path1;
        internal GraspControls.GraspTextEdit Path2;
        internal GraspControls.GraspTextEdit Password;
        internal GraspControls.GraspTextEdit DogNo;
        internal GraspControls.GraspTextEdit RegNo;
        internal GraspControls.GraspTextEdit CardNo;
        internal GraspControls.GraspTextEdit CompanyName;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.IIsName = base.GetControl<GraspControls.GraspTextEdit>("IIsName");
            this.Path1 = base.GetControl<GraspControls.GraspTextEdit>("Path1");
            // This button is local only, so once the method ends it is reached only through its
            // Click subscription below.
            Galbenia.Windows.Controls.Button @__button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.Path2 = base.GetControl<GraspControls.GraspTextEdit>("Path2");
            Galbenia.Windows.Controls.Button @__button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.Password = base.GetControl<GraspControls.GraspTextEdit>("Password");
            this.DogNo = base.GetControl<GraspControls.GraspTextEdit>("DogNo");
            this.RegNo = base.GetControl<GraspControls.GraspTextEdit>("RegNo");
            this.CardNo = base.GetControl<GraspControls.GraspTextEdit>("CardNo");
            this.CompanyName = base.GetControl<GraspControls.GraspTextEdit>("CompanyName");
            GraspControls.GraspButton @__graspButton1 = base.GetControl<GraspControls.GraspButton>("__graspButton1");
            // This is a direct cast, so it throws InvalidCastException if Action is some other
            // type, and then no click is wired.
            PubWebAction @__action = ((PubWebAction)(this.Action));
            // Each button has its own handler: the first plain button goes to DoPath1, the second
            // to DoPath2 and the grasp button to DoPubWeb.
            @__button1.Click += new System.EventHandler(@__action.DoPath1);
            @__button2.Click += new System.EventHandler(@__action.DoPath2);
            @__graspButton1.Click += new System.EventHandler(@__action.DoPubWeb);
        }
    }
}
