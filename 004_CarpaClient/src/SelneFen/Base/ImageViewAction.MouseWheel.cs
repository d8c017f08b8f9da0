/*
 * Adds to ImageViewAction the handler method for mouse wheel events on the form. It takes the
 * sender and the standard MouseWheelEventArgs.
 */
namespace SelneFen.Base
{
    using Carpa.Collections;
    using System.Windows.Input;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using SelneFen;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Base.Proxy;
    using System.Windows;
    using System.Windows.Browser;
    using SelneFen;
    using SelneFen.Common;
    using CarpaServer.Common.Proxy;
    using SelneFen.Common;
    using System.Windows.Controls;
    using System.Windows.Threading;
using Galbenia.Windows.Controls.Primitives;
using SelneFen.Coupon;
partial class ImageViewAction
{
    internal void OnForm_MouseWheel(object sender, MouseWheelEventArgs e)
    {
    }

}
}
