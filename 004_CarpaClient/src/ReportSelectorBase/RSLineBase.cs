/*
 * Abstract base for selector dialogs whose form must contain controls named filter, grid, btn and
 * search. The form-taking constructor finds these controls, checks that they exist, focuses the
 * grid and binds the events. The search button and Enter in the filter box refresh the pager with
 * the trimmed text. The confirm button, Enter on a row and a double click all go to single or
 * multi confirm, depending on the ismore page parameter read in Initialize. The result is left in
 * RowData and the form is closed with DoOk.
 */
using System;                      
using System.Collections.Generic; 
using System.Collections;         
using System.ComponentModel;      
using System.Linq;                
using System.Windows;             
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Common.Proxy;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using CarpaServer.ReportSelectorBase.Proxy;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 多选类型基类
    /// </summary>
    /// <typeparam name="TForm">树形结构所在的表单</typeparam>
    public abstract class RSLineBase<TForm, TService> : PageAction<TForm, TService> where TForm : Form
        where TService : PageServiceProxy, new()
    {
        /// <summary>
        /// 输入内容过滤
        /// </summary>
        private TextEdit filter;
        /// <summary>
        /// 查询按钮
        /// </summary>
        private Button searchBtn;
        /// <summary>
        /// 表格
        /// </summary>
        private XWGrid grid;
        /// <summary>
        /// 确定按钮
        /// </summary>
        private Button confirmBtn;
        /// <summary>
        /// 所在表单
        /// </summary>
        private Form form;
        /// <summary>
        /// 选中的数据
        /// </summary>
        public IHashObject RowData { get; set; }
        /// <summary>
        /// 是否可以多选
        /// </summary>
        private bool IsMore = false;
        /// <summary>
        /// 普通形式
        /// </summary>
        public RSLineBase()
            : base()
        {
        }

        /// <summary>
        /// 给空的对话框自定义物料对话框
        /// </summary>
        /// <param name="form"></param>
        public RSLineBase(TForm form)
            : base(form)
        {
            // Must be set before _InitParams, which looks the controls up on this form.
            this.form = form as Form;
            RowData = new HashObject();
            // Only this constructor finds controls and binds events. The parameterless one leaves
            // the control fields unset.
            _InitParams();
            form.ActiveControl = "grid";
            // Runs after _InitParams so that every handler attaches to a control already found by
            // name.
            BindEvent();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Defaults to false, so a page without ismore selects a single row.
            IsMore = base.PageParams.GetValue<bool>("ismore", false);
        }


        /// <summary>
        /// 初始化界面参数
        /// </summary>
        private void _InitParams()
        {
            filter = form.FindControl<TextEdit>("filter");
            grid = form.FindControl<XWGrid>("grid");
            confirmBtn = form.FindControl<Button>("btn");
            searchBtn = form.FindControl<Button>("search");
            CheckControlIsExists();

        }

        /// <summary>
        /// 绑定上界面事件
        /// </summary>
        public void BindEvent()
        {
            // Both the search click and Enter in the filter box run the same refresh.
            searchBtn.Click += doFilter;
            filter.EnterPress += doFilter;
            confirmBtn.Click += doConfirm;
            grid.RowEnterPress += doEnterPress;
            grid.RowDoubleClick += doRowDbClick;
        }

        private void doRowDbClick(object sender, EventArgs e)
        {
            doConfirm(sender, e);
        }

        /// <summary>
        /// 选择数据
        /// </summary>
        private void doEnterPress(object sender, CancelEventArgs e)
        {
            doConfirm(sender, e);
        }

        private void doConfirm(object sender, EventArgs e)
        {
            // All three confirm gestures end here, so the mode is fixed per page by the ismore
            // parameter.
            if (IsMore)
            {
                MoreDoConfirm();
            }
            else
            {
                SingleDoConfirm();
            }
        }
        /// <summary>
        /// 进行过滤查询所有数据
        /// </summary>
        public virtual void doFilter(object sender, EventArgs e)
        {
            // Surrounding spaces are dropped, so "  ab " filters as "ab".
            string strCode = filter.Text.Trim();
            IHashObject m = new HashObject();
            m["filter"] = strCode;
            grid.Pager.Refresh(m);
        }

        /// <summary>
        /// 检查控件是否都存在
        /// </summary>
        void CheckControlIsExists()
        {
            UIUtils.CheckError(filter == null, "Selector页面中，筛选框不存在或者Name不为filter");
            UIUtils.CheckError(grid == null, "Selector页面中，grid不存在或者name不为grid");
            UIUtils.CheckError(confirmBtn == null, "Selector页面中，确定按钮不存在或者name不为btn");
            UIUtils.CheckError(searchBtn == null, "Selector页面中，查询按钮不存在或者name不为search");

        }

        /// <summary>
        /// 直接单条确定选择数据
        /// </summary>
        private void SingleDoConfirm()
        {
            // Clearing first leaves RowData empty when the grid has no selected row.
            RowData.Clear();
            IHashObject RowDataTemp = grid.SelectedRowData;
            if (RowDataTemp == null) return;
            RowData = RowDataTemp;
            // DoOk runs only after RowData holds the picked row.
            form.DoOk();
        }

        /// <summary>
        /// 直接多条确定选择数据
        /// </summary>
        private void MoreDoConfirm()
        {
            RowData.Clear();
            IList Rows = grid.SelectedItems;
            // An empty multi-selection is reported with a message before anything is combined.
            UIUtils.CheckError(Rows.Count == 0, "请选择基本信息！");
            RowData = CombineReturnData(Rows);
            form.DoOk();
        }

        /// <summary>
        /// 合并返回值
        /// </summary>
        private IHashObject CombineReturnData(IList list)
        {
            // Each selected item is cast to IHashObject and must carry typeid and fullname
            // entries. Both lists keep the order of the selection.
            System.Collections.ArrayList typelist = new System.Collections.ArrayList();
            System.Collections.ArrayList fullnamelist = new System.Collections.ArrayList();
            foreach (IHashObject item in list)
            {
                typelist.Add(item["typeid"]);
                fullnamelist.Add(item["fullname"]);
            }
            IHashObject Result = new HashObject();
            // Type ids use a comma separator and full names use a semicolon. Both values go under
            // the same keys a single-row result uses.
            Result["typeid"] = string.Join(",", typelist);
            Result["fullname"] = string.Join(";", fullnamelist);
            return Result;
        }
    }
}
