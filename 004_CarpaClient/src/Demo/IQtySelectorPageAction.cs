/*
 * Getter-only contract: the returned rows as an IList plus a Decimal Count.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Demo
{
    public interface IQtySelectorPageAction
    {
        IList ReturnData { get; }
        Decimal Count { get; }
    }
}
