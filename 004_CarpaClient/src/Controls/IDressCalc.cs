/*
 * Declares eleven calculation entry points that each take an IHashObject and return one. Whether
 * the result is the same object or a new one is left to the implementer.
 */
using Carpa.Collections;

namespace CarpaClient.Controls
{
    public interface IDressCalc
    {
        IHashObject QtyChange(IHashObject ho);
        IHashObject PriceChange(IHashObject ho);
        IHashObject TotalChange(IHashObject ho);
        IHashObject DiscountChange(IHashObject ho);
        IHashObject DiscountPriceChange(IHashObject ho);
        IHashObject DiscountTotalChange(IHashObject ho);
        IHashObject VipDiscountChange(IHashObject ho);
        IHashObject ConvertChange(IHashObject ho);
        IHashObject BargainTotalChange(IHashObject ho);
        IHashObject TaxRateChange(IHashObject ho);
        IHashObject Tax_TotalChange(IHashObject ho);
    }
}
