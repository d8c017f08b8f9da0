/*
 * Drives a small selection dialog. On confirm it opens the borrow/lend quantity line page in an
 * MDI window, passing on this page's parameters plus a ptypeid chosen from the dialog's radio
 * buttons, then closes the dialog.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.LendBorrow.Proxy;
using System.Windows.Controls;


namespace CarpaClient.LendBorrow
{
    public class BorrowLendQtyLineSelectAction : PageAction<BorrowLendQtyLineSelectForm, BorrowLendQtyLineSelectServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e) {
            // The target page is built through the object factory from BorrowLendQtyLineAction's
            // type. Its parameters are filled in before ExecuteMDI runs.
            PageAction page = Plug.ObjectFactory.Create<PageAction>(typeof(BorrowLendQtyLineAction));
            page.PageParams = this.PageParams;
            // An empty ptypeid shows all items; otherwise only the chosen item type is shown.
            if
            (Form.radAll.IsChecked)
                page.PageParams["ptypeid"] = "";
            else
                page.PageParams["ptypeid"] = Form.PageParams["typeid"];
            page.ExecuteMDI();
            Form.Close();
        }

        public BorrowLendQtyLineSelectAction(BorrowLendQtyLineSelectForm form) : base(form) { }
        #region BorrowLendQtyLineSelectAction 构造函数
        public BorrowLendQtyLineSelectAction() {
            
        }
        #endregion

        protected override BorrowLendQtyLineSelectForm CreateForm()
        {
            // The form's layout is read from this gaml file.
            return GamlReader.LoadForm<BorrowLendQtyLineSelectForm>("LendBorrow/BorrowLendQtyLineSelect.gaml");
        }
    }
}
