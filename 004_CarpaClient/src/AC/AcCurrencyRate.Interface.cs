/*
 * Contract that takes a nullable money amount and a nullable rate and returns a nullable decimal.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.AC
{
    public interface AcCurrencyRate
    {
        decimal? GetMoney(decimal? money, decimal? rate);
    }
}
