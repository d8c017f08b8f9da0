/*
 * Stores four hidden fields, a selector edit, a text edit, a search button and a grid. It then
 * routes the search click, the grid's RowEnterPress and RowDoubleClick, and a second button's
 * click to PtypeBarCodeSelectorAction.
 */
namespace CarpaClient.WebShop
{
    using CarpaClient.Controls;
    using System;
    using Galbenia.Windows.Controls;
    using System.ComponentModel;

    public class PtypeBarCodeSelectorForm : Form
    {
        internal XWGrid grid;
        internal Button btnSearchLocal;
        internal HiddenField pname;
        internal HiddenField cname;
        internal HiddenField sname;
        internal HiddenField sbarcode;
        internal XWSelectorEdit Ptype;
        internal TextEdit txtSystemCode;

        protected override void InitializeAction()
        {
            this.pname = base.GetControl<HiddenField>("pname");
            this.cname = base.GetControl<HiddenField>("cname");
            this.sname = base.GetControl<HiddenField>("sname");
            this.sbarcode = base.GetControl<HiddenField>("sbarcode");
            this.Ptype = base.GetControl<XWSelectorEdit>("Ptype");
            this.txtSystemCode = base.GetControl<TextEdit>("txtSystemCode");
            this.btnSearchLocal = base.GetControl<Button>("btnSearchLocal");
            this.grid = base.GetControl<XWGrid>("grid");
            // This button is kept as a local and wired to save.
            Button button = base.GetControl<Button>("__button1");
            PtypeBarCodeSelectorAction base2 = (PtypeBarCodeSelectorAction) base.Action;
            this.btnSearchLocal.Click += new EventHandler(base2.btnSearch_Click);
            // RowEnterPress carries a System.ComponentModel CancelEventArgs, so doEnder receives a
            // Cancel flag it can set; how the grid reacts to that flag is decided by the grid.
            this.grid.RowEnterPress += new EventHandler<CancelEventArgs>(base2.doEnder);
            this.grid.RowDoubleClick += new EventHandler(base2.doDbClick);
            button.Click += new EventHandler(base2.save);
        }
    }
}
