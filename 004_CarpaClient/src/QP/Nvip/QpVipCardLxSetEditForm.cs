/*
 * Binds the card type editor's fields and its two grids, GridServiceLimt and GridServiceSpecial,
 * to QpVipCardLxSetEditAction. Both grids receive the same handlers for new records, cell
 * begin-edit and selection-before-change. Each grid also has two selector columns whose
 * SelectorNotify goes to OnRepairItemsSelected, so the action serves both grids through shared
 * methods. The unnamed button confirms through doConfirm, and the other edits and the hidden field
 * are only fetched.
 */
using System;

namespace CarpaClient.QP.Nvip
{
	/// <summary>
	/// 卡种目录
	/// </summary>
	public class QpVipCardLxSetEditForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField vipcardtypeid;
		internal Galbenia.Windows.Controls.TextEdit typename;
		internal Galbenia.Windows.Controls.DropDownEdit discounttype;
		internal Galbenia.Windows.Controls.NumberEdit repairitemsdiscount;
		internal Galbenia.Windows.Controls.NumberEdit carwashprice;
		internal Galbenia.Windows.Controls.CheckBox ifjf;
		internal Galbenia.Windows.Controls.TextEdit comment;
		/// <summary>
		/// Each TabPage field is paired by name with the grid it is named after.
		/// </summary>
		internal Galbenia.Windows.Controls.PageControl PageControl;
		internal Galbenia.Windows.Controls.TabPage GridServiceLimtPage;
		internal Galbenia.Windows.Controls.XWGrid GridServiceLimt;
		internal Galbenia.Windows.Controls.TabPage GridServiceSpecialPage;
		internal Galbenia.Windows.Controls.XWGrid GridServiceSpecial;

		protected override void InitializeAction()
        {
            vipcardtypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("vipcardtypeid");
            typename = this.GetControl<Galbenia.Windows.Controls.TextEdit>("typename");
            discounttype = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("discounttype");
            repairitemsdiscount = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("repairitemsdiscount");
            carwashprice = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("carwashprice");
            ifjf = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ifjf");
            comment = this.GetControl<Galbenia.Windows.Controls.TextEdit>("comment");
            PageControl = this.GetControl<Galbenia.Windows.Controls.PageControl>("PageControl");
            GridServiceLimtPage = this.GetControl<Galbenia.Windows.Controls.TabPage>("GridServiceLimtPage");
            GridServiceLimt = this.GetControl<Galbenia.Windows.Controls.XWGrid>("GridServiceLimt");
            GridServiceSpecialPage = this.GetControl<Galbenia.Windows.Controls.TabPage>("GridServiceSpecialPage");
            GridServiceSpecial = this.GetControl<Galbenia.Windows.Controls.XWGrid>("GridServiceSpecial");

            // The action is cast once into tt and reused for the grid handlers, while the button
            // line below casts Action again; both casts give the same object.
            var tt = (QpVipCardLxSetEditAction)Action;
            GridServiceLimt.NewRecord += new EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(tt.doNewRecord);
            GridServiceLimt.CellBeginEdit += new EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(tt.doGridCellBeginEdit);
            // SelectionBeforeChanged is added without new EventHandler, relying on C# method group
            // conversion to the event's delegate type.
            this.GridServiceLimt.SelectionBeforeChanged += tt.doSelectionBeforeChanged;
            // Selector columns are looked up by generated names that join the grid name and the
            // column name with 卍, so the lookup string has to match the layout's name exactly.
            this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridServiceLimt卍xWSelectorColumn1").SelectorNotify += tt.OnRepairItemsSelected;
            this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridServiceLimt卍xWSelectorColumn2").SelectorNotify += tt.OnRepairItemsSelected;
           
            // GridServiceSpecial gets the same three handlers as GridServiceLimt, so the action's
            // methods receive events from either grid, and the sender shows which grid raised each
            // one.
            GridServiceSpecial.NewRecord += new EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(tt.doNewRecord);
            GridServiceSpecial.CellBeginEdit += new EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(tt.doGridCellBeginEdit);
            this.GridServiceSpecial.SelectionBeforeChanged += tt.doSelectionBeforeChanged;

            this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridServiceSpecial卍xWSelectorColumn1").SelectorNotify += tt.OnRepairItemsSelected;
            this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍GridServiceSpecial卍xWSelectorColumn2").SelectorNotify += tt.OnRepairItemsSelected;
            this.GetControl<Galbenia.Windows.Controls.Button>("__button1").Click += new System.EventHandler(((QpVipCardLxSetEditAction)Action).doConfirm);
       }
    }
}
