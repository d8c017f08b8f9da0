/*
 * Loads the update-version list page from its gaml layout, with Initialize only running the base
 * setup.
 */
using Carpa.Collections;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    public class UpdateVersionListAction : PageAction<UpdateVersionListForm, UpdateVersionListServiceProxy>
    {
        #region 初始化函数组[Initialize]

        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion<Initialize>

        #region 选中行事件
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            var rowData = Form.grid.SelectedRowData;
            if (rowData == null) return;
        }
        #endregion
        #region 单据配置生成的事件
        public UpdateVersionListAction(UpdateVersionListForm form)
            : base(form)
        {
        }
  

        public UpdateVersionListAction()
        {
        }

        /// <summary>
        /// Builds the form from the Common/UpdateVersionList.gaml layout.
        /// </summary>
        protected override UpdateVersionListForm CreateForm()
        {
            return GamlReader.LoadForm<UpdateVersionListForm>("Common/UpdateVersionList.gaml");
        }
        #endregion
    }
}
