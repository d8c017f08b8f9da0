/*
 * Supplies the list action's constructors and its CreateForm, which loads
 * Sale/BTypeSaleOrderDistributingList.gaml. The form-taking constructor attaches an existing form
 * instead of loading one.
 */
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Stock;

namespace CarpaClient.Sale
{
    public partial class BTypeSaleOrderDistributingListAction
    {
        public BTypeSaleOrderDistributingListAction(BTypeSaleOrderDistributingListForm form) : base(form) { }

        public BTypeSaleOrderDistributingListAction()
        {
        }

        protected override BTypeSaleOrderDistributingListForm CreateForm()
        {
            return GamlReader.LoadForm<BTypeSaleOrderDistributingListForm>("Sale/BTypeSaleOrderDistributingList.gaml");
        }
    }
}
