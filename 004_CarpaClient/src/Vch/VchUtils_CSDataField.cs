/*
 * Holds field-name string constants, a colour string constant, and a delegate type for a void
 * handler that receives an IHashObject.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using CarpaServer.Proxy;
using Galbenia.Windows.Controls;
using System.Windows.Controls.Primitives;
using CarpaClient.Base;
using System.Windows.Browser;

namespace CarpaClient.vch {
    public delegate void VchUtils_AfterVchCloseHandler(Carpa.Collections.IHashObject data);

    public static class VchUtils_CSDataField {

        /// <summary>
        /// These are const, so their values are compiled into every caller; changing one needs a
        /// rebuild of the code that uses it.
        /// </summary>
        public const string DF_ColorList="_colorList";
        public const string DF_SizeList="_sizeList";
        /// <summary>
        /// DF_ColorQty and DF_SizeQty have the same value, so both refer to one and the same key.
        /// </summary>
        public const string DF_ColorQty="_detailQty";
        public const string DF_SizeQty="_detailQty";
        public const string DF_CS = "_colorSizeQty";
        public const string DF_ExpandSizePre = "size_";
        public const string DF_UniqueCode="uniquecode";
    }
    public static class VchUtils_Color {
        public const string Color_IfSupply="B0B0FF";
    }

}
