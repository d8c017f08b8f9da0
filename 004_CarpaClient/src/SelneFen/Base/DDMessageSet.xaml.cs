/*
 * Binds the controls of a message-setting form to a DDMessageSetAction by name and routes their
 * events to it. InitializeAction first fills every field from its named control and only then
 * casts the form's Action and subscribes handlers, since each subscription dereferences a field
 * that must already be set. Eight buttons feed one shared click handler. The reset button, the OK
 * button and the form's Loading event each have their own handler.
 */
using CarpaClient.Base;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace SelneFen.Base
{
    public partial class DDMessageSetForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// The grid, memo and Notice label are looked up by name and kept as fields, but no event
        /// is wired to any of them here.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid DDGrid;
        internal GraspControls.GraspMemoEdit Messages;
        internal GraspControls.GraspButton HolderBtn;
        internal GraspControls.GraspButton WeiNoBtn;
        internal GraspControls.GraspButton ConsumeDateBtn;
        internal GraspControls.GraspButton IntegralBtn;
        internal GraspControls.GraspButton WcljfBtn;
        internal GraspControls.GraspButton totalBtn;
        internal GraspControls.GraspButton SaveConsumeTotalBtn;
        internal GraspControls.GraspButton CurSaveBtn;
        internal Galbenia.Windows.Controls.Label Notice;
        internal GraspControls.GraspButton RdefaultBtn;
        internal GraspControls.GraspButton OkBtn;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method when Just My Code is on.
        /// The method should run once per form, because a second run would add every handler again
        /// and each would then fire twice.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.DDGrid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("DDGrid");
            this.Messages = base.GetControl<GraspControls.GraspMemoEdit>("Messages");
            this.HolderBtn = base.GetControl<GraspControls.GraspButton>("HolderBtn");
            this.WeiNoBtn = base.GetControl<GraspControls.GraspButton>("WeiNoBtn");
            this.ConsumeDateBtn = base.GetControl<GraspControls.GraspButton>("ConsumeDateBtn");
            this.IntegralBtn = base.GetControl<GraspControls.GraspButton>("IntegralBtn");
            this.WcljfBtn = base.GetControl<GraspControls.GraspButton>("WcljfBtn");
            this.totalBtn = base.GetControl<GraspControls.GraspButton>("totalBtn");
            this.SaveConsumeTotalBtn = base.GetControl<GraspControls.GraspButton>("SaveConsumeTotalBtn");
            this.CurSaveBtn = base.GetControl<GraspControls.GraspButton>("CurSaveBtn");
            this.Notice = base.GetControl<Galbenia.Windows.Controls.Label>("Notice");
            this.RdefaultBtn = base.GetControl<GraspControls.GraspButton>("RdefaultBtn");
            this.OkBtn = base.GetControl<GraspControls.GraspButton>("OkBtn");
            // This is a direct cast, so if Action is not a DDMessageSetAction it throws
            // InvalidCastException before any handler is attached.
            DDMessageSetAction @__action = ((DDMessageSetAction)(this.Action));
            this.Loading += new System.EventHandler(@__action.DoLoading);
            // HolderBtn through CurSaveBtn all go to HolderBtnClick, so that handler can tell the
            // pressed button apart only through its sender argument. A new button meant for this
            // group needs the same kind of line.
            this.HolderBtn.Click += new System.EventHandler(@__action.HolderBtnClick);
            this.WeiNoBtn.Click += new System.EventHandler(@__action.HolderBtnClick);
            this.ConsumeDateBtn.Click += new System.EventHandler(@__action.HolderBtnClick);
            this.IntegralBtn.Click += new System.EventHandler(@__action.HolderBtnClick);
            this.WcljfBtn.Click += new System.EventHandler(@__action.HolderBtnClick);
            this.totalBtn.Click += new System.EventHandler(@__action.HolderBtnClick);
            this.SaveConsumeTotalBtn.Click += new System.EventHandler(@__action.HolderBtnClick);
            this.CurSaveBtn.Click += new System.EventHandler(@__action.HolderBtnClick);
            // Unlike the eight buttons above, RdefaultBtn and OkBtn each have a handler of their
            // own.
            this.RdefaultBtn.Click += new System.EventHandler(@__action.RdefaultBtnClick);
            this.OkBtn.Click += new System.EventHandler(@__action.OkBtnClick);
        }
    }
}
