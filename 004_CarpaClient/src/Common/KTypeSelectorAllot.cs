/*
 * KTypeSelector variant with base info type "5". When the bill has a stockOutEdit, it adds an
 * allotkflag of "0" for the edit named StockOut and "1" for any other edit.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class KTypeSelectorAllot : KTypeSelector
    {
        protected override void SetOtherRequestParams(IHashObject Params)
        {
            base.SetOtherRequestParams(Params);
            // Pack is dereferenced here without a null check, so it must be set.
            if (Pack.stockOutEdit != null)
            {
                Params["allotkflag"] = OwningEdit.Name == "StockOut" ? "0" : "1";
            }
        }

        protected int GetInOrOutFlag()
        {
            return OwningEdit.Name == "StockOut" ? 0 : 1;
        }

        protected override string RequireBaseInfoType()
        {
            return "5";
        }
    }
}
