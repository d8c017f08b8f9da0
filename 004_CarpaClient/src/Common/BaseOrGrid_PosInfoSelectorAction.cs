/*
 * A selector dialog that returns one row or several. doFilter stores the trimmed search text as
 * the PageParams filter and refreshes the grid pager with all PageParams. doConfirm chooses single
 * or multiple mode from PageParams ifmulti, fills ReturnData or ReturnList accordingly, and closes
 * with DoOk so the caller can read that property.
 */
using System;
using System.Collections;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    public class BaseOrGrid_PosInfoSelectorAction : Galbenia.Windows.Controls.PageAction<BaseOrGrid_PosInfoSelectorForm, BaseOrGrid_PosInfoSelectorServiceProxy>
    {
        /// <summary>
        /// Set only in single mode; a multi-mode confirm leaves it untouched.
        /// </summary>
        IHashObject _returnData;

        public IHashObject ReturnData
        {
            get { return _returnData; }
            private set { _returnData = value; }
        }


        /// <summary>
        /// Set only in multi mode, from the grid's SelectedItems.
        /// </summary>
        System.Collections.IList _dataList;


        public System.Collections.IList ReturnList
        {
            get { return _dataList; }
            private set { _dataList = value; }
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        public void doFilter(object sender, EventArgs e)
        {
            base.PageParams["filter"] = ((EditControl)base.Form.search).Value.ToString().Trim();
            base.Form.grid.Pager.Refresh(base.PageParams);
        }
        public void doConfirm(object sender, EventArgs e)
        {
            // ifmulti defaults to false when the caller does not pass it, so single selection is
            // the default.
            if (!base.PageParams.GetValue<bool>("ifmulti", false))
            {
                // The selected row is stored before the check. A row with no fields counts as no
                // selection.
                ReturnData = base.Form.grid.SelectedRowData;
                UIUtils.CheckError(ReturnData == null || ReturnData.Count < 1, "请选择基本信息！");
                base.Form.DoOk();
                return;
            }
            else
            {
                System.Collections.IList materialBaseInfoListResult = base.Form.grid.SelectedItems;
                UIUtils.CheckError(materialBaseInfoListResult == null || !(materialBaseInfoListResult.Count > 0), "请选择基本信息！");
                ReturnList = materialBaseInfoListResult;
                base.Form.DoOk();
                return;
            }
        }
     #region 构造函数
        public BaseOrGrid_PosInfoSelectorAction(BaseOrGrid_PosInfoSelectorForm form)
            : base(form)
        {

        }
        public BaseOrGrid_PosInfoSelectorAction()
        {
        }
        #endregion

        #region 代码生成内容

        protected override BaseOrGrid_PosInfoSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<BaseOrGrid_PosInfoSelectorForm>("Common/BaseOrGrid_PosInfoSelector.gaml");
        }

        #endregion
    }
}
