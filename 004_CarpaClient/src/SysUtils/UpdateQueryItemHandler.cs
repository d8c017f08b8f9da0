/*
 * Callback that is handed the whole List of HashObject query items and returns nothing.
 */
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;

namespace CarpaClient.SysUtils
{
    public delegate void UpdateQueryItemHandler(List<HashObject> QueryItems);
}
