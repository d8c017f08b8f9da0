/*
 * Runs a selection page for a category. On DoSelected it copies the selected grid row into
 * SelectData, or an empty object if no row is selected, then closes the page so the caller can
 * read the result.
 */
using System;

using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;

using CarpaServer.PH.Proxy;
using CarpaClient;

namespace CarpaClient.PH
{
    /// <summary>
    /// 采购协议用货类别 : 选择返回
    /// </summary>
    public class AssistTypeSelectorAction : PageAction<AssistTypeSelectorForm, AssistTypeSelectorServiceProxy>
    {
        #region 逻辑方法
        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion 逻辑方法
        #region 属性
        /// <summary>
        /// 选择后，返回的数据
        /// </summary>
        public IHashObject SelectData
        {
            get { return selectData; }
        }
        /// <summary>
        /// Null until DoSelected runs. After that, it is never null.
        /// </summary>
        private IHashObject selectData = null;

        #endregion 属性
        #region Action
        internal void DoSelected(object sender, EventArgs e)
        {
            selectData = new HashObject();
            IHashObject data = Form.grid.SelectedRowData;
            if (data != null)
            {
                // A clone is returned rather than the grid's own row object.
                selectData = data.Clone();
            }
            else
            {
                selectData = new HashObject();
            }
            // SelectData is set before DoOk, so the caller sees the result when the page closes.
            Form.DoOk();
        }

        #endregion

        #region 构造函数

        public AssistTypeSelectorAction() { }
        public AssistTypeSelectorAction(AssistTypeSelectorForm form) : base(form) { }
        protected override AssistTypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<AssistTypeSelectorForm>("PH/AssistTypeSelector.gaml");
        }

        #endregion 构造函数
    }
}
