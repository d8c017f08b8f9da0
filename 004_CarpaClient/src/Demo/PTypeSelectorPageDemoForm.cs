/*
 * Routes the grid's NonNextLayerDoubleClick and the button's Click to the same DoSelect handler,
 * so either event runs the same code.
 */
namespace CarpaClient.Demo
{
    using System;
    using Galbenia.Windows.Controls;

    public class PTypeSelectorPageDemoForm : Form
    {
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            Button button = base.GetControl<Button>("__button1");
            PTypeSelectorPageDemoAction base2 = (PTypeSelectorPageDemoAction) base.Action;
            this.grid.NonNextLayerDoubleClick += new EventHandler(base2.DoSelect);
            button.Click += new EventHandler(base2.DoSelect);
        }
    }
}
