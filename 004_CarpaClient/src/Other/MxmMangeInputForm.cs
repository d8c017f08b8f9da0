/*
 * Wires an input form built around a number editor Mxm and a grid. Text labels show PFullName,
 * Ktype, BasicUnit, HolUnit and Relation, and the hidden fields limit, limittype, VchType and
 * IsPrintPost travel alongside them. InitializeAction stores every control in an internal field
 * and hands all behaviour to MxmMangeInputAction. That action is called on Loading and Closing, on
 * Enter in Mxm, and on the DisAllot, BtnDelete and BtnOK clicks.
 */
namespace CarpaClient.Other
{
	using System.Windows.Controls;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using System;
	using Galbenia.Windows.Controls;
	using Label = Galbenia.Windows.Controls.Label;

    public class MxmMangeInputForm : Form
    {
        internal Galbenia.Windows.Controls.Label PageTitle;
        /// <summary>
        /// The four HiddenField controls are looked up and stored like the visible ones, as
        /// internal fields, so code in this assembly can read or set them.
        /// </summary>
        internal HiddenField limit;
        internal HiddenField limittype;
        internal HiddenField VchType;
        internal HiddenField IsPrintPost;
        internal TextLabel PFullName;
        internal TextLabel Ktype;
        internal TextLabel BasicUnit;
        internal HPanel MxmPanel;
        internal GraspControls.GraspNumberEdit Mxm;
        internal TextLabel HolUnit;
        internal TextLabel Relation;
        internal HPanel GridPanle;
        internal GraspControls.GraspGrid Grid;
        internal GraspControls.GraspButton DisAllot;
        internal GraspControls.GraspButton BtnDelete;
        internal GraspControls.GraspButton BtnOK;
        internal GraspControls.GraspCancelButton BtnCancel;

        protected override void InitializeAction()
        {
            this.PageTitle = this.GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            this.limit = this.GetControl<HiddenField>("limit");
            this.limittype = this.GetControl<HiddenField>("limittype");
            this.VchType = this.GetControl<HiddenField>("VchType");
            this.IsPrintPost = this.GetControl<HiddenField>("IsPrintPost");
            this.PFullName = this.GetControl<TextLabel>("PFullName");
            this.Ktype = this.GetControl<TextLabel>("Ktype");
            this.BasicUnit = this.GetControl<TextLabel>("BasicUnit");
            this.MxmPanel = this.GetControl<HPanel>("MxmPanel");
            this.Mxm = this.GetControl<GraspControls.GraspNumberEdit>("Mxm");
            this.HolUnit = this.GetControl<TextLabel>("HolUnit");
            this.Relation = this.GetControl<TextLabel>("Relation");
            this.GridPanle = this.GetControl<HPanel>("GridPanle");
            this.Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
            this.DisAllot = this.GetControl<GraspControls.GraspButton>("DisAllot");
            this.BtnDelete = this.GetControl<GraspControls.GraspButton>("BtnDelete");
            this.BtnOK = this.GetControl<GraspControls.GraspButton>("BtnOK");
            this.BtnCancel = this.GetControl<GraspControls.GraspCancelButton>("BtnCancel");

            // Unlike most forms here, the wiring sits outside an event region, but it still runs
            // after every field is assigned, so the subscriptions below reach fetched controls.
            var action = (MxmMangeInputAction)this.Action;

            this.Loading += new EventHandler(action.DoFormLoading);
            // Closing passes CancelEventArgs, which gives DoFormClosing a Cancel flag to set.
            this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.DoFormClosing);
            // DoMxmEnterPress must take EnterPressEventArgs, or through method-group variance one
            // of its base types, to fit this delegate.
            this.Mxm.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoMxmEnterPress);
            this.DisAllot.Click += new EventHandler(action.DoDisAllot);
            this.BtnDelete.Click += new EventHandler(action.DoRowDelete);
            // BtnOK is a plain GraspButton with an explicit DoOK handler; BtnCancel, a
            // GraspCancelButton, gets no handler in this method.
            this.BtnOK.Click += new EventHandler(action.DoOK);
        }
    }
}
