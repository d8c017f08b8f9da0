/*
 * Exposes an unsigned Dimension value and three string lists, DimensionFields, DimensionNames and
 * DimensionShowFields, all through getters only.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;

namespace CarpaClient.Controls
{
    public interface IDrpGridSetting
    {
        UInt32 Dimension { get; }
        IList<String> DimensionFields { get; }
        IList<String> DimensionNames { get;}
        IList<String> DimensionShowFields { get; }
    }
}
