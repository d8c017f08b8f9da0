/*
 * Connects the barcode plan detail form to its action object. InitializeAction looks up each named
 * control with GetControl and stores it in an internal field. It then attaches the load, change
 * and click handlers, all of which are methods on the form's Action cast to
 * BarcodePlanDetailAction. Loading, clearing, saving and dropdown changes therefore run in that
 * action class, which other types in the assembly can pair with these internal fields. Each cast
 * throws InvalidCastException if Action is any other type.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.Base
{
	/// <summary>
	/// 条码方案明细表_基本信息界面
	/// </summary>
	public class BarcodePlanDetailForm : Form
    {
        internal NumberEdit priority;
        /// <summary>
        /// The controls form six numbered rows, each made of a dropdown (itemN), a text field
        /// (charItemN) and a number field (lenItemN). Binding goes by the string passed to
        /// GetControl, so renaming a field alone does not change which control it holds.
        /// </summary>
        internal DropDownEdit item1;
        internal TextEdit charItem1;
        internal NumberEdit lenItem1;
        internal DropDownEdit item2;
        internal TextEdit charItem2;
        internal NumberEdit lenItem2;
        internal DropDownEdit item3;
        internal TextEdit charItem3;
        internal NumberEdit lenItem3;
        internal DropDownEdit item4;
        internal TextEdit charItem4;
        internal NumberEdit lenItem4;
        internal DropDownEdit item5;
        internal TextEdit charItem5;
        internal NumberEdit lenItem5;
        internal DropDownEdit item6;
        internal TextEdit charItem6;
        internal NumberEdit lenItem6;
        internal Button btnClear;
        internal Button btnSave;
        internal CloseButton btnClose;

		protected override void InitializeAction()
		{
            this.Loading += ((BarcodePlanDetailAction)this.Action).FormLoad;
            this.priority = this.GetControl<NumberEdit>("priority");
            this.item1 = this.GetControl<DropDownEdit>("item1");
            // All six item dropdowns share this one Change handler. The handler can tell the rows
            // apart only through its event arguments or by reading the fields.
            this.item1.Change += ((BarcodePlanDetailAction)this.Action).ItemsDropDownChanged;
            this.charItem1 = this.GetControl<TextEdit>("charItem1");
            this.lenItem1 = this.GetControl<NumberEdit>("lenItem1");
            this.item2 = this.GetControl<DropDownEdit>("item2");
            this.item2.Change += ((BarcodePlanDetailAction)this.Action).ItemsDropDownChanged;
            this.charItem2 = this.GetControl<TextEdit>("charItem2");
            this.lenItem2 = this.GetControl<NumberEdit>("lenItem2");
            this.item3 = this.GetControl<DropDownEdit>("item3");
            this.item3.Change += ((BarcodePlanDetailAction)this.Action).ItemsDropDownChanged;
            this.charItem3 = this.GetControl<TextEdit>("charItem3");
            this.lenItem3 = this.GetControl<NumberEdit>("lenItem3");
            this.item4 = this.GetControl<DropDownEdit>("item4");
            this.item4.Change += ((BarcodePlanDetailAction)this.Action).ItemsDropDownChanged;
            this.charItem4 = this.GetControl<TextEdit>("charItem4");
            this.lenItem4 = this.GetControl<NumberEdit>("lenItem4");
            this.item5 = this.GetControl<DropDownEdit>("item5");
            this.item5.Change += ((BarcodePlanDetailAction)this.Action).ItemsDropDownChanged;
            this.charItem5 = this.GetControl<TextEdit>("charItem5");
            this.lenItem5 = this.GetControl<NumberEdit>("lenItem5");
            this.item6 = this.GetControl<DropDownEdit>("item6");
            this.item6.Change += ((BarcodePlanDetailAction)this.Action).ItemsDropDownChanged;
            this.charItem6 = this.GetControl<TextEdit>("charItem6");
            this.lenItem6 = this.GetControl<NumberEdit>("lenItem6");
            this.btnClear = this.GetControl<Button>("btnClear");
            this.btnClear.Click += ((BarcodePlanDetailAction)this.Action).FormClear;
            this.btnSave = this.GetControl<Button>("btnSave");
            // The explicit EventHandler construction has the same effect as the method-group form
            // used for the other handlers.
            this.btnSave.Click += new EventHandler(((BarcodePlanDetailAction)this.Action).SavePlan);
            // The close button is stored, but no handler is attached to it here.
            this.btnClose = this.GetControl<CloseButton>("btnClose");
		}
    }
}
