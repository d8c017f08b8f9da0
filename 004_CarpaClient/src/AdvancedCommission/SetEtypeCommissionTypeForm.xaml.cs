/*
 * Wires a form holding a label, a tree, a grid and two groups of buttons to
 * SetEtypeCommissionTypeAction. InitializeAction first resolves every named control into an
 * internal field, then attaches seven action methods. Tree selection changes go to doRefreshGrid.
 * The three btn_Table_ buttons go to doAdd, doDel and doShow. The etypeadd, modify and deletype
 * buttons go to doetypeAdd, doModify and dodDelEtype. Each handler is a delegate on the single
 * action instance that exists when InitializeAction runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight.Framework;

using Galbenia.Windows.Controls;

namespace CarpaClient.AdvancedCommission
{
    public class SetEtypeCommissionTypeForm : Form
    {
        internal Galbenia.Windows.Controls.Label lblTitle;
        internal Galbenia.Windows.Controls.TreeView tree;
        internal Galbenia.Windows.Controls.Button btn_Table_Add;
        internal Galbenia.Windows.Controls.Button btn_Table_Del;
        internal Galbenia.Windows.Controls.Button btn_Table_Show;
        internal XWGrid grid;
        internal Galbenia.Windows.Controls.Button etypeadd;
        internal Galbenia.Windows.Controls.Button modify;
        internal Galbenia.Windows.Controls.Button deletype;

        public SetEtypeCommissionTypeForm()
            : base()
        {
        }

        /// <summary>
        /// Each subscription below dereferences a field filled just above, so the lookups must stay
        /// ahead of the subscriptions.
        /// </summary>
        protected override void InitializeAction()
        {
            this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.tree = this.GetControl<Galbenia.Windows.Controls.TreeView>("tree");
            this.btn_Table_Add = this.GetControl<Galbenia.Windows.Controls.Button>("btn_Table_Add");
            this.btn_Table_Del = this.GetControl<Galbenia.Windows.Controls.Button>("btn_Table_Del");
            this.btn_Table_Show = this.GetControl<Galbenia.Windows.Controls.Button>("btn_Table_Show");
            this.grid = this.GetControl<XWGrid>("grid");
            this.etypeadd = this.GetControl<Galbenia.Windows.Controls.Button>("etypeadd");
            this.modify = this.GetControl<Galbenia.Windows.Controls.Button>("modify");
            this.deletype = this.GetControl<Galbenia.Windows.Controls.Button>("deletype");

            // Tree SelectionChanged is the only event this form wires that is not a button click.
            EventHandler action = ((SetEtypeCommissionTypeAction)this.Action).doRefreshGrid;
            this.tree.SelectionChanged += action;

            EventHandler action3 = ((SetEtypeCommissionTypeAction)this.Action).doAdd;
            this.btn_Table_Add.Click += action3;

            EventHandler action2 = ((SetEtypeCommissionTypeAction)this.Action).doDel;
            this.btn_Table_Del.Click += action2;

            EventHandler action4 = ((SetEtypeCommissionTypeAction)this.Action).doShow;
            this.btn_Table_Show.Click += action4;


            // The second button group maps each button to its own action method; none of these
            // methods is shared with the btn_Table_ group.
            EventHandler action5 = ((SetEtypeCommissionTypeAction)this.Action).doetypeAdd;
            this.etypeadd.Click += action5;

            EventHandler action6 = ((SetEtypeCommissionTypeAction)this.Action).doModify;
            this.modify.Click += action6;

            // The cast to SetEtypeCommissionTypeAction is repeated for every handler, and each
            // cast throws InvalidCastException if Action is some other type.
            EventHandler action7 = ((SetEtypeCommissionTypeAction)this.Action).dodDelEtype;
            this.deletype.Click += action7;
        }



    }
}
