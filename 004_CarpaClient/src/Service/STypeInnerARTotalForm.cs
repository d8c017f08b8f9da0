/*
 * Binds a grid, a report action control and five buttons to an STypeInnerARTotalAction. Search,
 * add, modify, delete and pull-into buttons and the grid's double click each call a separate
 * action method. The labels and print panel are fetched only so the action can reach them through
 * the form's fields.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Controls;

namespace CarpaClient.Service
{
    public class STypeInnerARTotalForm : Form
    {
        internal Label repName;
        internal TextLabel StypeName;
        internal XWGrid grid;
        /// <summary>
        /// printGrid is a ReportAction fetched through GetControl like the visual controls, so it
        /// must be registered under that key too.
        /// </summary>
        internal ReportAction printGrid;
        internal HSpacer printPannel;
        internal Button btnSearch;
        internal Button btnItemAdd;
        internal Button btnItemMod;
        internal Button btnDel;
        internal Button btnPullInto;

        #region Initialize Code
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.repName = this.GetControl<Label>("repName");
            this.StypeName = this.GetControl<TextLabel>("StypeName");
            this.grid = this.GetControl<XWGrid>("grid");
            this.printGrid = this.GetControl<ReportAction>("printGrid");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            this.btnSearch = this.GetControl<Button>("btnSearch");
            this.btnItemAdd = this.GetControl<Button>("btnItemAdd");
            this.btnItemMod = this.GetControl<Button>("btnItemMod");
            this.btnDel = this.GetControl<Button>("btnDel");
            this.btnPullInto = this.GetControl<Button>("btnPullInto");
            STypeInnerARTotalAction action_ = (STypeInnerARTotalAction)this.Action;
			// NonNextLayerDoubleClick is wired to GridDbClick; the plain RowDoubleClick used by
			// other forms is not subscribed here.
			this.grid.NonNextLayerDoubleClick += new System.EventHandler(action_.GridDbClick);
			this.btnSearch.Click += new System.EventHandler(action_.btnSearchClick);
			this.btnItemAdd.Click += new System.EventHandler(action_.btnItemAddClick);
			this.btnItemMod.Click += new System.EventHandler(action_.btnItemModClick);
			// btnDel is wired to btnItemDelClick, whose name differs from the button field's
			// pattern; keep the two aligned when renaming.
			this.btnDel.Click += new System.EventHandler(action_.btnItemDelClick);
			this.btnPullInto.Click += new System.EventHandler(action_.btnPullIntoClick);
		}
        #endregion
    }
}
