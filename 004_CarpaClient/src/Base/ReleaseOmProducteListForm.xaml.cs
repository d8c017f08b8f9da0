/*
 * Hooks a transfer screen to ReleaseOmProducteListAction: a source grid with layer navigation
 * buttons, a tree, a target grid and the specal radio list with its price box. Tree selection and
 * the specal change go to selectChanged and doChange. Two unnamed buttons run doTransfer and
 * doCancel. Neither grid nor the layer buttons get handlers here.
 */
using System;

using System.Windows;

using System.Windows.Controls;




using Galbenia.Windows.Controls;



namespace CarpaClient.Base

{
    public class ReleaseOmProducteListForm : Form

    {

        internal Galbenia.Windows.Controls.XWGrid gridSource;
        internal Galbenia.Windows.Controls.XWPrevLayerButton sourcePre;
        internal Galbenia.Windows.Controls.XWNextLayerButton sourceNext;
        internal Galbenia.Windows.Controls.TreeView tree;
        internal Galbenia.Windows.Controls.XWGrid gridTarget;
        internal Galbenia.Windows.Controls.RadioButtonList specal;
        internal Galbenia.Windows.Controls.NumberEdit specalprice;



        /// <summary>
        /// Lookups come before subscriptions because each subscription below dereferences a field
        /// or local assigned in this block.
        /// </summary>
        protected override void InitializeAction()

        {

            gridSource = GetControl<Galbenia.Windows.Controls.XWGrid>("gridSource");
            sourcePre = GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("sourcePre");
            sourceNext = GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("sourceNext");
            tree = GetControl<Galbenia.Windows.Controls.TreeView>("tree");
            gridTarget = GetControl<Galbenia.Windows.Controls.XWGrid>("gridTarget");
            specal = GetControl<Galbenia.Windows.Controls.RadioButtonList>("specal");
            specalprice = GetControl<Galbenia.Windows.Controls.NumberEdit>("specalprice");
            // button1 and button2 exist only as locals, and their names must match the control
            // names for the lookup to find them.
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // The cast throws InvalidCastException unless the attached Action is a
            // ReleaseOmProducteListAction.
            ReleaseOmProducteListAction action = (ReleaseOmProducteListAction)this.Action;
            this.tree.SelectionChanged += new EventHandler(action.selectChanged);
            // Changing the selected option in specal runs doChange. specalprice itself has no
            // handler, so edits to the price raise nothing here.
            this.specal.Change += new EventHandler(action.doChange);
            button1.Click += new EventHandler(action.doTransfer);
            button2.Click += new EventHandler(action.doCancel);
        }



        public ReleaseOmProducteListForm()

        {

        }

    }

}
