/*
 * Static string-to-integer lookup shared internally; null until some code assigns it.
 */
using System.Collections.Generic;

class SwitchTables
{
    internal static Dictionary<string, int> StringSwitchMap;
}
