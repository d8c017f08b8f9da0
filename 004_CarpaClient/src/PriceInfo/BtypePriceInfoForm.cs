/*
 * Wires a generated window holding the stype text label and a grid to BtypePriceInfoAction. Both
 * controls are stored as fields. The unnamed __button1 is fetched only so its click can be sent to
 * DoStypeSelect. The grid has no event handlers attached here.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
namespace CarpaClient.PriceInfo
{
    /// <summary>
    ///根据FormSchemaNoPanelTemplate.tmpl模版文件产生窗体的基类
    /// </summary>
	public class BtypePriceInfoForm: Form 
	{

		/// <summary>
		/// 控件：已格式化文本标签            
		/// </summary>
        internal TextLabel stype;
        /// <summary>
        /// 控件：表格            
        /// </summary>
        internal XWGrid grid;

        /// <summary>
        /// 初始化窗体组件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // The fields are filled before the cast, so stype and grid are already set even if the
            // cast below throws.
            stype = GetControl<TextLabel>("stype");
            grid = GetControl<XWGrid>("grid");
            Button __button1 = GetControl<Button>("__button1");
            BtypePriceInfoAction act = (BtypePriceInfoAction)Action;

            __button1.Click += new System.EventHandler(act.DoStypeSelect);
        }
        /// <summary>
        /// BtypePriceInfo的构造函数
        /// 创建BtypePriceInfoForm对象
        /// </summary>
        public BtypePriceInfoForm()
        {
        }
	}
}
