/*
 * Base for bill menu entries: each subclass supplies a module id, and the page action opened is a
 * new bill built from it.
 */
using CarpaClient.Base;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

namespace CarpaClient.MenuFactory
{
    internal abstract class PageActionBillBase : BaseMenu
    {
        protected abstract string MenuTag { get; }

        protected override PageAction Init_PageAction()
        {
            return BillMenuCreateTool.NewBill(MenuTag);
        }
        internal override string LogType
        {
            get { return "2"; }
        }
    }
}
