/*
 * Declares a small value type that bundles a marker type with a name and a URL, so the three
 * travel together as one record.
 */
using System.Windows.Browser;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using Galbenia.Windows.Common;

namespace CarpaClient.Controls
{
    public struct MarkerItemType
    {
        public MarkerType markertype;
        public string name;
        public string Url;
        /// <summary>
        /// Copies the three arguments straight into the public fields; the struct does no checks,
        /// so null or empty strings are kept as given.
        /// </summary>
        public MarkerItemType(MarkerType marktype, string name, string url)
        {
            this.markertype = marktype;
            this.name = name;
            this.Url = url;
        }
    }
}
