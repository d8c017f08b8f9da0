/*
 * Drives a demo page whose form, loaded from a gaml file by CreateForm, holds a grid, a
 * display-mode dropdown and a show-total checkbox. SetForm starts the grid in Standard mode with
 * its footer on. The internal handlers then keep the dropdown, the checkbox and the grid's
 * ShowTotal in step as the user changes them.
 */
namespace CarpaClient.Demo
{
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Controls;
    using CarpaServer.Demo.Proxy;
    using System;

    public class DressGridBaseInfoDemoAction : PageAction<DressGridBaseInfoDemoForm, DressGridBaseInfoDemoServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        protected override void SetForm(Form form)
        {
            base.SetForm(form);

            this.Form.grid.ShowFooter = true;

            this.Form.grid.DisplayMode = DressDisplayMode.Standard;
            // Casting the mode to int as the selected index only matches when the dropdown lists
            // the modes in enum value order.
            this.Form.ddeDisplayMode.SelectedIndex = (int)this.Form.grid.DisplayMode;
        }

        /// <summary>
        /// 变更展示模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            // The dropdown's Value is cast straight to DressDisplayMode, so it must hold the
            // enum's numeric value.
            this.Form.grid.DisplayMode = (DressDisplayMode)this.Form.ddeDisplayMode.Value;

            switch (this.Form.grid.DisplayMode)
            {
                // Standard and Dream let the user toggle totals, and the checkbox mirrors the
                // grid's current ShowTotal.
                case DressDisplayMode.Standard:
                    this.Form.cbShowTotal.IsEnabled = true;
                    this.Form.cbShowTotal.IsChecked = this.Form.grid.ShowTotal;
                    break;
                case DressDisplayMode.Dream:
                    this.Form.cbShowTotal.IsEnabled = true;
                    this.Form.cbShowTotal.IsChecked = this.Form.grid.ShowTotal;
                    break;
                // MT and MH disable and clear the checkbox; a value with no case leaves the
                // checkbox unchanged.
                case DressDisplayMode.MT:
                    this.Form.cbShowTotal.IsEnabled = false;
                    this.Form.cbShowTotal.IsChecked = false;
                    break;
                case DressDisplayMode.MH:
                    this.Form.cbShowTotal.IsEnabled = false;
                    this.Form.cbShowTotal.IsChecked = false;
                    break;
            }
        }

        /// <summary>
        /// 变更是否显示合计行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoChangeShowTotal(object sender, EventArgs e)
        {
            var grid = this.Form.grid;
            // Copies the checkbox state into the grid, so the total row follows the user's choice.
            grid.ShowTotal = this.Form.cbShowTotal.IsChecked;
        }

        /// <summary>
        /// 变更行选中状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            // Writes the selected row's data to trace output for inspection.
            DebugUtils.TraceDump(this.Form.grid.SelectedRowData);
        }

        #region ctor
        public DressGridBaseInfoDemoAction(DressGridBaseInfoDemoForm form)
            : base(form)
        {
        }

        public DressGridBaseInfoDemoAction()
            : base()
        {
        }
        #endregion

        #region AbstractAction 成员
        protected override DressGridBaseInfoDemoForm CreateForm()
        {
            return GamlReader.LoadForm<DressGridBaseInfoDemoForm>("Demo/DressGridBaseInfoDemo.gaml");
        }
        #endregion
    }
}
