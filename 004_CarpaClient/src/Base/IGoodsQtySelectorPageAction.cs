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

namespace CarpaClient.Base
{
    public interface IGoodsQtySelectorPageAction
    {
        /// <summary>
        /// ReturnData holds the picked rows and Count their total quantity.
        /// </summary>
        IList ReturnData { get; }
        Decimal Count { get; }
    }
}
