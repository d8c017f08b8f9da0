/*
 * Looks up the item-classification input form's scheme panel, scheme grid, scheme buttons,
 * selector and a confirm button by name. Only the confirm button is wired here, to
 * ItemClassifyInputAction.doConfirm. The scheme controls are fetched with no handlers.
 */
using System;
using System.Windows;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using System.Windows.Resources;
using System.Windows.Markup;
using System.Windows.Controls.Primitives;
using System.Windows.Browser;
using System.Windows.Threading;
using System.Windows.Ink;
using System.Windows.Media.Animation;


namespace CarpaClient.Base
{
   public class ItemClassifyInputForm : Form
    {
        #region 自动生成
        VPanel schemePanel;
        DataGrid SchemeGrid;
        Button saveAsScheme;
        Button delectScheme;
        SpeedButton showScheme;
        /// <summary>
        /// Only the type panel is internal, so other types in the assembly can reach it; the other
        /// controls stay private.
        /// </summary>
        internal HPanel stypePanel;
        XWSelectorEdit stypeFullName;
        Button defaultScheme;
        #endregion


        #region 自动生成
        /// <summary>
        /// 初始化变量
        /// 使用时先删除下列自动生成样例标志
        /// 以后重新修改Action时要删除有关字段
        /// </summary>
        protected override void InitializeAction()
        {
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            stypePanel = GetControl<HPanel>("stypePanel");
            stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            defaultScheme = GetControl<Button>("defaultScheme");
            // The confirm button has a generated layout name and is held only in a local, so after
            // this method it is reachable only through the handler subscribed below.
            Button LabelConfirm = GetControl<Button>("__button1");
            //下为自动生成
            ItemClassifyInputAction act = (ItemClassifyInputAction)Action;
            //注册事件
            LabelConfirm.Click += new EventHandler(act.doConfirm);
        }
        #endregion
    }
}
