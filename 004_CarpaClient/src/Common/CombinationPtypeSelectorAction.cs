/*
 * Runs a selector dialog for combination products. Initialize creates returnRowData.
 * doBtnSelectClick copies the selected grid row into returnRowData and closes with OK, so the
 * caller reads the result from that field after OK. The selector interface members give fixed
 * answers: the grid as XWGrid, HasSearched always false, an empty parent id parameter, and the
 * type name combinationptypecolumn.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    /// <summary>
    /// 组合商品应用处理类
    /// </summary>
    public class CombinationPtypeSelectorAction : PageAction<CombinationPtypeSelectorForm, CarpaServer.Common.Proxy.CombinationPtypeSelectorServiceProxy>, IXWBaseInfoSelectorPage, IBaseInfoSelectorPage
    {
         /// <summary>
        /// 返回行数据
        /// </summary>
        public IHashObject returnRowData;
       
        /// <summary>
        /// 页面初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // A fresh object is made on each Initialize, and it must exist before doBtnSelectClick
            // copies into it.
            this.returnRowData = new HashObject();
           
        }

        /// <summary>
        /// 选择按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBtnSelectClick(object sender, EventArgs e)
        {
            // With no selected row, the click is ignored and the dialog stays open.
            IHashObject rowData = Form.Grid.SelectedRowData;
            if (rowData != null)
            {
                // The row's values are copied into the existing returnRowData object rather than
                // replacing the reference.
                rowData.CopyTo(returnRowData);
                Form.DoOk();
            }
        }

        #region IBaseInfoSelectorPage 成员
        /// <summary>
        /// 表格
        /// </summary>
        public XWGrid XWGrid
        {
            get
            {
                return this.Form.Grid;
            }
        }

        /// <summary>
        /// 是否已经搜索
        /// </summary>
        public bool HasSearched { get { return false; } }

        /// <summary>
        /// 父节点参数
        /// </summary>
        public string ParentIdParam
        {
            get
            {
                // Returns a constant empty string instead of asking the grid for its parent id
                // parameter.
                return string.Empty;
            }
        }

        /// <summary>
        /// 类型名称
        /// </summary>
        public string TypeName
        {
            // Fixed type name that the selector interfaces report for this page.
            get { return "combinationptypecolumn"; }
        }


        #endregion

        public CombinationPtypeSelectorAction(CombinationPtypeSelectorForm form)
            : base(form)
        {
        }

        public CombinationPtypeSelectorAction()
            : base()
        {
        }

        protected override CombinationPtypeSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CombinationPtypeSelectorForm>("Common/CombinationPtypeSelector.gaml");
        }

    }
}
