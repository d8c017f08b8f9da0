/*
 * Fetches IntercourseSettinggrid into a field for this window. No event of the grid or the form is
 * subscribed in this method.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
namespace CarpaClient.PersonalHomePage
{
    /// <summary>
    ///根据FormSchemaTemplate.tmpl模版文件产生窗体的基类
    /// </summary>
	public class ContactInformationWarmForm: Form 
	{

		/// <summary>
		/// 控件：表格            
		/// </summary>
        internal XWGrid IntercourseSettinggrid;

        /// <summary>
        /// 初始化窗体组件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            IntercourseSettinggrid = GetControl<XWGrid>("IntercourseSettinggrid");
            // The cast still checks the type of the form's Action and throws InvalidCastException
            // if it is not a ContactInformationWarmAction.
            ContactInformationWarmAction act = (ContactInformationWarmAction)Action;
        }
        /// <summary>
        /// ContactInformationWarm的构造函数
        /// 创建ContactInformationWarmForm对象
        /// </summary>
        public ContactInformationWarmForm()
        {
        }
	}
}
