/*
 * Drives an employee picker page. Initialize reads the "FilterStr" page parameter and the add-new
 * permission to decide which navigation and add buttons show. doFilter reloads the grid with the
 * typed filter. Double-click or the select button either returns a leaf row or drills into that
 * row's children through the next button. The flag field is set by onLoading from whether a filter
 * string was passed and is forced true after every filter run, so HasSearched reports whether the
 * grid holds filtered results.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using CarpaClient.Base;

namespace CarpaClient.Common
{
    /// <summary>
    /// 职员选择器页面行为。
    /// </summary>
    public class EtypeSelectorAction : PageAction<EtypeSelectorForm, EtypeSelectorServiceProxy>,IXWBaseInfoSelectorPage, IBaseInfoSelectorPage
    {
        #region IBaseInfoSelectorPage 成员

        bool flag = false;
        /// <summary>
        /// 已经有搜索过
        /// </summary>
        public bool HasSearched
        {
            get { return flag; }
        }

        /// <summary>
        /// 获取职员grid
        /// </summary>
        public Galbenia.Windows.Controls.XWGrid XWGrid
        {
            get { return Form.grid; }
        }

        /// <summary>
        /// 获取parentid的参数名称
        /// </summary>
        public string ParentIdParam
        {
            get { return Form.grid.ParentIdParam; }
        }

        /// <summary>
        /// 用于获取职员XML数据的服务名编码
        /// </summary>
        public string TypeName
        {
            get { return "etype"; }
        }

        #endregion

        /// <summary>
        /// 回传值
        /// </summary>
        Carpa.Collections.IHashObject _returnRowData;
        /// <summary>
        /// 回传值
        /// </summary>
        public Carpa.Collections.IHashObject ReturnRowData
        {
            get { return _returnRowData; }
            set { _returnRowData = value; }
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The previous and next buttons show only when the page was opened without a
            // FilterStr; passing "abc" hides both, while passing null or "" shows them.
            string filterStr = PageParams.GetValue<string>("FilterStr");
            bool isStrEmpty = string.IsNullOrEmpty(filterStr);
            Form.btnPre.IsVisible = isStrEmpty;
            Form.btnNext.IsVisible = isStrEmpty;
            bool isVisibleAdd = Limit.LIMIT_EMPLOYEE_BASE_ADDNEW;
            Form.btnAdd.IsVisible = isVisibleAdd;
            Form.HSpacerAdd.IsVisible = isVisibleAdd;
            // This must run after the add button's visibility is set from the permission, because
            // doFilter uses the snapshot so that filtering never shows an add button the
            // permission hid.
            btnAddVisible = Form.btnAdd.IsVisible;
        }

        /// <summary>
        /// 当行被双击时触发。
        /// </summary>
        public void doRowDblClick(object sender, System.EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
            {
                return;
            }
            // A row whose sonnum is zero or negative is treated as a leaf and returned with OK;
            // for example, sonnum 3 instead clicks the next button to open that row's level.
            int num = row.GetValue<int>("sonnum");        
            if (num <= 0)
            {
                ReturnRowData =row;
                Form.DoOk();
            }
            else
            {
                //进入下一层
                Form.btnNext.DoClick();
                return;
            }
        }

        /// <summary>
        /// 当确定按钮被单击时触发。
        /// </summary>
        public void doBtnSelectClick(Object sender, System.EventArgs e)
        {
            // The select button shares the double-click path, so both stop on no selection and
            // both drill into rows that have children.
            doRowDblClick(sender, e);
        }

        /// <summary>
        /// 增加职员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddEtype(object sender, System.EventArgs e)
        {
            BaseUtilsClient.doAddBaseInfo(Form, Form.grid.SelectedRowData, "Employee");
        }

        /// <summary>
        /// 过滤器改变。
        /// </summary>
        public void doFilter(object sender, System.EventArgs e)
        {
            string filter = Convert.ToString(Form.filter.Value);

            // An empty filter brings back the previous and next buttons and clears the layer; any
            // text hides them.
            Form.btnPre.IsVisible = Form.btnNext.IsVisible = string.IsNullOrEmpty(filter);
            if (btnAddVisible) Form.btnAdd.IsVisible = string.IsNullOrEmpty(filter);
            if (string.IsNullOrEmpty(filter)) Form.grid.ClearLayer();

            IHashObject param = new HashObject();
            // The refresh always sends an empty parid with the filter, whatever level the grid was
            // showing.
            param["parid"] = string.Empty;
            param["filter"] = filter;
            Form.grid.Pager.Refresh(param);
            flag = true;
        }

        public void onLoading(object sender, EventArgs e)
        {
            // Runs on load, so HasSearched starts true only when the opener passed a non-empty
            // FilterStr.
            flag = !string.IsNullOrEmpty(PageParams.GetValue<string>("FilterStr"));
        }

        bool btnAddVisible = true;

        #region 构造函数

        public EtypeSelectorAction(EtypeSelectorForm form)
            : base(form)
        {
        }

        public EtypeSelectorAction()
        {
        }

        /// <summary>
        /// 创建界面
        /// </summary>
        /// <returns></returns>
        protected override EtypeSelectorForm CreateForm() 
        {
        return GamlReader.LoadForm<EtypeSelectorForm>("Common/EtypeSelector.gaml");
        }

        #endregion
    }


}
