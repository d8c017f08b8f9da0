/*
 * Declares the partial business report form and a grid row type that holds four text values: a
 * title, an old value, a new value and a contrast value. Each setter stores the value first and
 * then calls ModifyProperty with the property's own name, so ModifyProperty runs only after the
 * field already holds the new value.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using CarpaClient.Common;
using System.Windows.Ink;
using System.Windows.Browser;

namespace CarpaClient.SaleSystem
{
    public partial class BusinessReportForm : Form
    {
    }

    #region 业务报表
    public class BusinessReportGridRow : DataObject
    { 
        #region 基本属性
        private string title;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                // The string passed here must match the property name exactly, so renaming a
                // property means updating its literal too.
                ModifyProperty("Title");
            }
        }
        private string _old;
        public string Old
        {
            get { return _old; }
            set
            {
                _old = value;
                ModifyProperty("Old");
            }
        }

        private string _new;
        public string New
        {
            get { return _new; }
            set
            {
                _new = value;
                ModifyProperty("New");
            }
        }

        private string _contrast; //对比数据
        public string Contrast
        {
            get { return _contrast; }
            set
            {
                _contrast = value;
                ModifyProperty("Contrast");
            }
        }

        #endregion 基本属性
    }

    #endregion
}
