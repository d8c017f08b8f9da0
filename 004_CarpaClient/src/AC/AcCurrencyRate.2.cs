using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.XiWa;
using Proxy.CarpaServerScheme;
using CarpaClient.Common;
using Galbenia.Windows.Threading;

namespace CarpaClient.AC
{
    public interface AcCurrencyRate
    {
        /// <summary>
        /// Both amount and rate are nullable, so implementers must decide what a null input
        /// returns.
        /// </summary>
        decimal? GetMoney(decimal? money, decimal? rate);
    }
}
