using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.LendBorrow.Proxy;

namespace CarpaClient.LendBorrow
{
    /// <summary>
    /// The conditions of the lend and borrow quantity list: the menus open it, and OK opens the
    /// list with them; the list and its lines open it again with page parameter "notre" 1, and
    /// then OK only returns the conditions to them.
    /// </summary>
    public class BorrowLendQtyInputAction : ReportBasePager<BorrowLendQtyInputForm, BorrowLendQtyInputServiceProxy>
    {
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            if (PageParams.GetValue<int>("notre") == 1)
                Form.DoOk();
            else
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(BorrowLendQtyListAction)), data, Form);
        }

        public BorrowLendQtyInputAction(BorrowLendQtyInputForm form) : base(form) { }

        public BorrowLendQtyInputAction() { }

        protected override BorrowLendQtyInputForm CreateForm()
        {
            return GamlReader.LoadForm<BorrowLendQtyInputForm>("LendBorrow/BorrowLendQtyInput.gaml");
        }
    }
}
