/*
 * Wires a tabbed form to UCreatePriceAction. InitializeAction looks up two selectors, a page
 * control with five tab pages, five grids, one drop-down column inside each grid and a save
 * button, then subscribes handlers. Each grid's CellBeginEdit goes to one of two shared handlers,
 * while each drop-down column gets its own Change handler. Only priceGrid also has a CellRendering
 * handler, and btnSave runs doSave.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.PriceSet
{
	public class UCreatePriceForm : Form
{

    /// <summary>
    /// Employee and sPtype are looked up but get no handler in InitializeAction.
    /// </summary>
    internal XWSelectorEdit Employee;
    internal XWSelectorEdit sPtype;
    /// <summary>
    /// The page control and the five TabPage fields are only looked up; InitializeAction binds no
    /// event on them.
    /// </summary>
    internal PageControl pControl;
    internal TabPage Pricebuild;
    internal XWGrid priceGrid;
    internal TabPage discountbuild;
    internal XWGrid discountGrid;
    internal TabPage PriceBuybuild;
    internal XWGrid priceBuyGrid;
    internal TabPage discountBuybuild;
    internal XWGrid discountBuyGrid;
    internal TabPage discountEmporiumbuild;
    internal XWGrid discountEmporiumGrid;
    internal Button btnSave;

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
        this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
        this.sPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
        this.pControl = base.GetControl<Galbenia.Windows.Controls.PageControl>("pControl");
        this.Pricebuild = base.GetControl<Galbenia.Windows.Controls.TabPage>("Pricebuild");
        this.priceGrid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("priceGrid");
        // Each drop-down column is fetched by a name that joins its grid's name with the column
        // name, and is held only in a local used for its Change subscription.
        Galbenia.Windows.Controls.DropDownColumn __卍priceGrid卍dropDownColumn1 = base.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍priceGrid卍dropDownColumn1");
        this.discountbuild = base.GetControl<Galbenia.Windows.Controls.TabPage>("discountbuild");
        this.discountGrid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("discountGrid");
        Galbenia.Windows.Controls.DropDownColumn __卍discountGrid卍dropDownColumn1 = base.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍discountGrid卍dropDownColumn1");
        this.PriceBuybuild = base.GetControl<Galbenia.Windows.Controls.TabPage>("PriceBuybuild");
        this.priceBuyGrid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("priceBuyGrid");
        Galbenia.Windows.Controls.DropDownColumn __卍priceBuyGrid卍dropDownColumn1 = base.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍priceBuyGrid卍dropDownColumn1");
        this.discountBuybuild = base.GetControl<Galbenia.Windows.Controls.TabPage>("discountBuybuild");
        this.discountBuyGrid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("discountBuyGrid");
        Galbenia.Windows.Controls.DropDownColumn __卍discountBuyGrid卍dropDownColumn1 = base.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍discountBuyGrid卍dropDownColumn1");
        this.discountEmporiumbuild = base.GetControl<Galbenia.Windows.Controls.TabPage>("discountEmporiumbuild");
        this.discountEmporiumGrid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("discountEmporiumGrid");
        Galbenia.Windows.Controls.DropDownColumn __卍discountEmporiumGrid卍dropDownColumn1 = base.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍discountEmporiumGrid卍dropDownColumn1");
        this.btnSave = base.GetControl<Galbenia.Windows.Controls.Button>("btnSave");
        // Every lookup precedes this cast, since the subscriptions below read the grid fields and
        // the column locals.
        CarpaClient.PriceSet.UCreatePriceAction __intern__action = ((CarpaClient.PriceSet.UCreatePriceAction)(this.Action));
        ((Galbenia.Windows.Controls.DataGrid)(this.priceGrid)).CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(__intern__action.Changeprice);
        ((Galbenia.Windows.Controls.DataGrid)(this.priceGrid)).CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(__intern__action.doCellRendering);
        ((Galbenia.Windows.Controls.Column)(__卍priceGrid卍dropDownColumn1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__intern__action.DropDownChang);
        ((Galbenia.Windows.Controls.DataGrid)(this.discountGrid)).CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(__intern__action.Changeprice1);
        ((Galbenia.Windows.Controls.Column)(__卍discountGrid卍dropDownColumn1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__intern__action.DropDownChang1);
        ((Galbenia.Windows.Controls.DataGrid)(this.priceBuyGrid)).CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(__intern__action.Changeprice);
        ((Galbenia.Windows.Controls.Column)(__卍priceBuyGrid卍dropDownColumn1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__intern__action.DropDownChangBuy);
        ((Galbenia.Windows.Controls.DataGrid)(this.discountBuyGrid)).CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(__intern__action.Changeprice1);
        ((Galbenia.Windows.Controls.Column)(__卍discountBuyGrid卍dropDownColumn1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__intern__action.DropDownChangBuy1);
        ((Galbenia.Windows.Controls.DataGrid)(this.discountEmporiumGrid)).CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(__intern__action.Changeprice1);
        ((Galbenia.Windows.Controls.Column)(__卍discountEmporiumGrid卍dropDownColumn1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__intern__action.DropDownChangEmporium1);
        ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnSave)).Click += new System.EventHandler(__intern__action.doSave);
    }
    }
}
