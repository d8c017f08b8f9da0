/*
 * A separate type from CarpaClient.Base.IGoodsQtySelectorPageAction despite having equal members,
 * so implementing one does not satisfy the other.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.Windows;
using CarpaClient.Selector;

namespace CarpaClient.Ini
{
    public interface IGoodsQtySelectorPageAction
    {
        IList ReturnData { get; }
        Decimal Count { get; }
    }
}
