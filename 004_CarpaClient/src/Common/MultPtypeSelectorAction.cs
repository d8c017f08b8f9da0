using System;
using System.Collections;
using System.ComponentModel;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Common
{
    /// <summary>
    /// 商品多选选择器页面行为（输入文字后回车打开的商品选择框，MultPtypeSelectorForm；
    /// 按 PtypeSelectorAction 的查询与 MultBtypeSelectorAction 的多选写成）
    /// </summary>
    public class MultPtypeSelectorAction : PageAction<MultPtypeSelectorForm, MultPtypeSelectorServiceProxy>, IXWBaseInfoSelectorPage, IBaseInfoSelectorPage
    {
        #region 实现IBaseInfoSelectorPage接口
        /// <summary>
        /// 标记是否已经进行过搜索
        /// </summary>
        private bool flag = false;

        /// <summary>
        /// 已经有搜索过
        /// </summary>
        public bool HasSearched
        {
            get { return flag; }
        }

        /// <summary>
        /// 获取用于选择的表格
        /// </summary>
        public XWGrid XWGrid
        {
            get { return Form.grid; }
        }

        /// <summary>
        /// 父编码Id参数的名称
        /// </summary>
        public string ParentIdParam
        {
            get { return Form.grid.ParentIdParam; }
        }

        /// <summary>
        /// 获取当前选择的类型名称
        /// </summary>
        public string TypeName
        {
            get { return "ptypecolumn"; }
        }
        #endregion

        #region 用于选择的商品数据
        /// <summary>
        /// 选中的多条数据（商品列选择器在确定后读取）
        /// </summary>
        public IList selectedData = new HashObjectList();
        #endregion

        #region 构造函数
        public MultPtypeSelectorAction(MultPtypeSelectorForm form)
            : base(form)
        {
        }

        public MultPtypeSelectorAction()
        {
        }

        /// <summary>
        /// 创建界面
        /// </summary>
        protected override MultPtypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<MultPtypeSelectorForm>("Common/MultPtypeSelector.gaml");
        }
        #endregion

        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            selectedData.Clear();
        }

        /// <summary>
        /// 加载：调用方传入的查找文字算作已经搜索过
        /// </summary>
        public void onLoading(object sender, EventArgs e)
        {
            flag = !string.IsNullOrEmpty(PageParams.GetValue<string>("filterstr"));
        }

        /// <summary>
        /// 加载完成：光标放到表格
        /// </summary>
        public void DoLoaded(object sender, EventArgs e)
        {
            Form.grid.Focus();
        }

        /// <summary>
        /// 查询（与 PtypeSelectorAction.doQuery 相同的查询条件）
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            flag = true;
            selectedData.Clear();
            IHashObject pageParams = this.Form.grid.Pager.QueryParams.Clone();
            pageParams["usercode"] = Form.usercode.Value ?? "";
            pageParams["fullname"] = Form.pfullname.Value ?? "";
            pageParams["entrycode"] = Form.entrycode.Value ?? "";
            pageParams["dwgno"] = Form.dwgno.Value ?? "";
            pageParams["area"] = Form.area.Value ?? "";
            pageParams["type"] = Form.type.Value ?? "";
            pageParams["generaltype"] = Form.generaltype.Value ?? "";
            pageParams["generaldwgno"] = Form.generaldwgno.Value ?? "";
            pageParams["standard"] = Form.standard.Value;
            pageParams["selectptypecategory"] = Form.selectptypecategory.Value;
            pageParams["isshowzero"] = Form.isshowzero.IsChecked ? 1 : 0;
            Form.grid.Pager.Refresh(pageParams);
            Form.grid.ClearLayer();
        }

        /// <summary>
        /// 显示选中商品的层级路径
        /// </summary>
        public void doQueryTreePath(object sender, EventArgs e)
        {
            IHashObject dataTemp = Form.grid.SelectedRowData;
            if (dataTemp == null)
                return;
            string typeID = dataTemp.GetValue<string>("typeid");
            Service.GetPath(typeID, delegate(string path)
            {
                Form.TreePath.Text = path.Length > 0 ? path.Substring(0, path.Length - 1) : path;
            });
        }

        /// <summary>
        /// 回车或双击一行：同确定
        /// </summary>
        public void doRowEnterPress(object sender, EventArgs e)
        {
            doBtnOkClick(sender, e);
        }

        /// <summary>
        /// 库存小于或等于0的数字显示为红色
        /// </summary>
        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject data = e.RowData as IHashObject;
            if (data == null)
                return;
            Column column = e.Column;
            if (column.DataField != "qty" && column.DataField != "factqty")
                return;
            if (Convert.ToDouble(data[column.DataField]) <= 0 && data.GetValue<string>("isservice") != "1")
                e.TextColor = "red";
        }

        /// <summary>
        /// 复选除非最末级商品
        /// </summary>
        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            IHashObject pt = (IHashObject)e.RowData;
            if (pt == null)
                return;
            if ((bool)e.Value && pt["sonnum"].ToString() != "0")
            {
                MessageBox.Show("不允许选择大类商品!");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 确定：勾选的行优先，否则取当前的最末级商品行
        /// </summary>
        public void doBtnOkClick(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            if (Form.grid.SequenceSelectedItems != null && Form.grid.SequenceSelectedItems.Count != 0)
            {
                selectedData = Form.grid.SequenceSelectedItems;
            }
            if (selectedData == null || selectedData.Count <= 0)
            {
                if (data["sonnum"].ToString() != "0")
                {
                    Form.grid.NextLayer();
                    return;
                }
                if (!Form.grid.SelectedRowSelected)
                    selectedData.Add(data);
            }
            Form.DoOk();
        }
    }
}
