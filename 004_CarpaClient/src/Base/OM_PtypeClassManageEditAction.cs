/*
 * Backs an edit dialog whose layout is loaded from "Base/OM_PtypeClassManageEdit.gaml". On save it
 * reads the trimmed text of the content box and sends it to the service's Save, together with the
 * HashObjectList that was passed in through the page parameter "list". The dialog closes only
 * after a successful save and the user dismisses the confirmation message.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class OM_PtypeClassManageEditAction : PageAction<OM_PtypeClassManageEditForm, OM_PtypeClassManageEditServiceProxy>
    {
        public OM_PtypeClassManageEditAction() : base() { }
        public OM_PtypeClassManageEditAction(OM_PtypeClassManageEditForm form) : base(form) { }

        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSave(object sender, EventArgs e)
        {
            string content = this.Form.content.Text.Trim();
            if (string.IsNullOrWhiteSpace(content))
            {
                MessageBox.Show("请输入存货状态，有货或缺货");
                return;
            }
            // The opener of this page must place a HashObjectList under "list" in PageParams; it
            // is passed to Save unchanged.
            HashObjectList list = base.PageParams.GetValue<HashObjectList>("list");
            this.Service.Save(list, content, (result) =>
            {
                // A false result shows nothing and leaves the dialog open.
                if (result)
                {
                    MessageBox.Show("保存成功！", () =>
                    {
                        this.Form.Close();
                    });
                }
            });
        }

        #region 页面
        protected override OM_PtypeClassManageEditForm CreateForm()
        {
            return GamlReader.LoadForm<OM_PtypeClassManageEditForm>("Base/OM_PtypeClassManageEdit.gaml");
        }
        #endregion

    }
}
