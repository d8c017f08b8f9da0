/*
 * Subclass of ChooseReceiptType whose overrides only call the base versions, so it behaves exactly
 * like its parent.
 */
using Galbenia.Windows.Controls;


namespace CarpaClient.Selector
{
    public class CusChooseReceiptType : ChooseReceiptType
    {
        public CusChooseReceiptType()
            : base()
        {
            
        }
        protected override void DoAfterDataBind()
        {
            base.DoAfterDataBind();
            
        }
        protected override object  DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            return base.DoSelectorSelected(e);

        }
    }
}
