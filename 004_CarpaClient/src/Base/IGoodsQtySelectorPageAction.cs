/*
 * Declares what a goods quantity selector page exposes to its caller: the returned rows as an
 * IList and a Decimal Count.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.Windows;
using CarpaClient.Selector;

namespace CarpaClient.Base
{
    public interface IGoodsQtySelectorPageAction
    {
        IList ReturnData { get; }
        Decimal Count { get; }
    }
}
