/*
 * KTypeSelector variant that inherits all of its parent's behaviour and reports the same base info
 * type, "4".
 */
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;
namespace CarpaClient.Common
{
    public class KTypeSelectorMb : KTypeSelector
    {
        protected override string RequireBaseInfoType()
        {
            return "4";
        }
    }
}
