/*
 * Two GraspSelector subclasses that only configure the base selector. Each one calls the base
 * Initialize first and then sets its default data field and display field. Each also supplies a
 * short type name through GetTypeName.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using CarpaClient.Tc;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Selector;
using System.Windows.Controls.Primitives;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Carpa.Silverlight;

namespace CarpaClient.Selector
{
    /// <summary>
    /// 仓库选择器类。
    /// </summary>
    /// <hideinherits>1</hideinherits>
    public class KTypeBaseSelector : GraspSelector
    {
        /// <summary>
        /// 初始化。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // The selector stores "ktypeid" as its value and shows "kfullname" as its text.
            DefaultDataField = "ktypeid";
            DefaultDisplayField = "kfullname";
        }

        /// <summary>
        /// 重载类型名称。
        /// </summary>
        protected override string GetTypeName()
        {
            // The base selector receives this string as the selector's type name.
            return "k";
        }
    }


    /// <summary>
    /// 兑换码选择器类。
    /// </summary>
    /// <hideinherits>1</hideinherits>
    public class FdctypeBaseSelector : GraspSelector
    {
        /// <summary>
        /// 初始化。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // The selector stores "fdctypeid" as its value and shows "fdcfullname" as its text.
            DefaultDataField = "fdctypeid";
            DefaultDisplayField = "fdcfullname";
        }

        /// <summary>
        /// 重载类型名称。
        /// </summary>
        protected override string GetTypeName()
        {
            return "fdc";
        }
    }

 


}
