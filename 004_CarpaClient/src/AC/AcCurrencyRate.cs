/*
 * Two subclasses of AcCurrencyRate, each adding a GetMoney that converts an amount with a rate.
 * MultiCurrencyRate multiplies and DivCurrencyRate divides. Both return null when either input has
 * no value.
 */
using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient;
using CarpaClient.AC;
using CarpaServer.AC.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using System.Windows;
using CarpaClient.Common;

namespace CarpaClient.AC
{
    /// <summary>
    /// 汇率*金额
    /// </summary>
    public class MultiCurrencyRate : AcCurrencyRate
    {
        public decimal? GetMoney(decimal? money, decimal? rate)
        {
            if (!money.HasValue || !rate.HasValue)
            {
                return null;
            }

            // Both values are known here, so GetValueOrDefault just reads them; for example 100
            // and 6.5 give 650.
            return money.GetValueOrDefault() * rate.GetValueOrDefault();
        }
    }
    /// <summary>
    /// 金额/汇率
    /// </summary>
    public class DivCurrencyRate : AcCurrencyRate
    {
        public decimal? GetMoney(decimal? money, decimal? rate)
        {
            if (!money.HasValue || !rate.HasValue)
            {
                return null;
            }

            // A rate of zero makes decimal division throw DivideByZeroException, so callers must
            // pass a nonzero rate; for example 650 and 6.5 give 100.
            return money.GetValueOrDefault() / rate.GetValueOrDefault();
        }
    }
}
