/*
 * Transport-mode picker that filters its grid by the text typed in the content box.
 * Double-clicking a row copies its id, fullname and btypeid into the form's result fields and
 * closes it with OK. The add button and its spacer are shown only to users with the
 * LIMIT_TRANSPORTMODE_INFO_NEW right.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Common
{
    public class TransPortModalAction : PageAction<TransPortModalForm, TransPortModalServiceProxy>
    {
        #region 初始化函数组[Initialize]

        public override void Initialize()
        {
            base.Initialize();

            // The button and its spacer are shown or hidden together so the toolbar layout stays
            // consistent.
            Form.add.IsVisible = Limit.LIMIT_TRANSPORTMODE_INFO_NEW;
            Form.addSpacer.IsVisible = Limit.LIMIT_TRANSPORTMODE_INFO_NEW;

        }
        #endregion<Initialize>

        #region 查询函数组
        public void doQuery(object sender, EventArgs e)
        {
            // Only filterstr is replaced; the grid's other query parameters are kept.
            var param = Form.grid.Pager.QueryParams.Clone();
            param["filterstr"] = Form.content.Text;
            Form.grid.Pager.Refresh(param);
        }
        #endregion
        #region 列表确定，选择该行
        public void doRowDbClick(object sender, EventArgs e)
        {

            var rowData = Form.grid.SelectedRowData;
            // A double-click with no selected row does nothing, and the form stays open.
            if (rowData == null) return;
            Form.id.Value =  rowData["id"].ToString ();
            Form.fullname.Value = rowData["fullname"].ToString();
            Form.btypeid.Value = rowData["btypeid"].ToString();
            Form.DoOk();
        }
        #endregion
        #region 新增
        public void doAdd(object sender, EventArgs e)
        {
            
        }
        #endregion
        #region 单据配置生成的事件
        public TransPortModalAction(TransPortModalForm form)
            : base(form)
        {
        }
  

        public TransPortModalAction()
        {
        }

        protected override TransPortModalForm CreateForm()
        {
            return GamlReader.LoadForm<TransPortModalForm>("Common/TransPortModal.gaml");
        }
        #endregion
    }
}
