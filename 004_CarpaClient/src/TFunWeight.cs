// Stands in for the electronic scale's control: the ActiveX control of the browser page through
// which the retail settings set up the weighing scale. The scale is a device that no machine here
// has, and no browser hosts the client: CheckOCX finds no control, so the scale settings open
// nothing, as when the control is not installed; no instance is made.
using System;

namespace CarpaClient
{
    /// <summary>
    /// The electronic scale.
    /// </summary>
    public class TFunWeight
    {
        TFunWeight()
        {
        }

        /// <summary>Whether the scale's control is there; false here.</summary>
        public static bool CheckOCX()
        {
            return false;
        }

        /// <summary>The scale's control, or null when there is none (as here).</summary>
        public static TFunWeight CreateInstance()
        {
            return null;
        }

        /// <summary>Opens the scale's device settings.</summary>
        public void SetDev()
        {
            throw new InvalidOperationException("没有电子秤控件");
        }
    }
}
