using System;
using System.Collections;
using Carpa.Client.SubPage;
using Carpa.Collections;
using Carpa.Data;
using Carpa.Data.Query;
using Carpa.Data.Query.Conditions;
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Client;
using CarpaClient.Selector;

namespace CarpaClient.Ini
{
    /// <summary>
    /// Same shape as the Base interface of the same name, but a separate type.
    /// </summary>
    public interface IGoodsQtySelectorPageAction
    {
        IList ReturnData { get; }
        Decimal Count { get; }
    }
}
