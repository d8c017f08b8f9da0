/*
 * Base for the home page's grid panels. A constructor takes the form and server context from a
 * PageAction or a Form, looks up the XWGrid named by GridName(), and calls Execute at once. A
 * caller stores rows in SetDatasource and then calls DataSourceBinding, which puts GetDataSource()
 * into the grid.
 */
using Galbenia.Windows.Controls;
using System.Windows;
using System.Collections.Generic;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Common;
using System.IO.IsolatedStorage;
using ServerContext = Carpa.Collections.IHashObject;

namespace CarpaClient
{
    /// <summary>
    /// 首页控件数据类基类
    /// </summary>
    public abstract class IndexPageGridBase
    {
        #region //************属性
        /// <summary>
        /// Set only by the PageAction constructor. It stays null when the panel is built from a
        /// Form.
        /// </summary>
        protected PageAction _action;
        protected Form _form;
        protected ServerContext _context;
        protected XWGrid grid;
        private System.Collections.IList _datasource;
        public System.Collections.IList SetDatasource
        {
            get { return _datasource; }
            set { _datasource = value; }
        }


        //获取表格数据源
        public abstract System.Collections.IList GetDataSource();

        //获取表格控件的名称
        public abstract string GridName();

        #endregion //************属性



        #region //************构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="action"></param>
        public IndexPageGridBase(PageAction action)
        {
            _action = action;
            _form = _action.Form;
            _context = _action.ServerContext;
            // GridName and Execute run inside the base constructor, before any subclass
            // constructor body. Overrides may therefore rely only on _form, _context and grid.
            grid = _form.FindControl<XWGrid>(GridName());
            Execute();
        }
        public IndexPageGridBase(Form form)
        {            
            _form = form;            
            _context = form.ServerContext;
            grid = _form.FindControl<XWGrid>(GridName());
            Execute();
        }
        

        #endregion //************构造函数

        /// <summary>
        /// 数据执行
        /// </summary>
        /// <returns></returns>
        public virtual void Execute() { }


        /// <summary>
        /// 表格数据绑定数据源
        /// </summary>
        public void DataSourceBinding()
        {
            this.grid.DataSource = GetDataSource();
        }

    }
}
