// Written after its twin DDMessageSetAction (the editing of the message templates, shared through MessageSetActionBase), WxTemplateMessageSetForm and WxTemplateMessageSetServiceProxy; a row's templateid is the public-account template that WxPublicMessageCommon sends its message under.
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaServer.WeiXinPublic.Proxy;

namespace CarpaClient.WeiXinPublic
{
    /// <summary>
    /// 微信模板消息设置: per message kind the text with its placeholders, whether it is sent
    /// automatically, and the id of the public-account template it is sent under.
    /// </summary>
    public class WxTemplateMessageSetAction : MessageSetActionBase<WxTemplateMessageSetForm, WxTemplateMessageSetServiceProxy>
    {
        public WxTemplateMessageSetAction(WxTemplateMessageSetForm form) : base(form) { }
        public WxTemplateMessageSetAction() { }

        protected override WxTemplateMessageSetForm CreateForm()
        {
            return GamlReader.LoadForm<WxTemplateMessageSetForm>("WeiXinPublic/WxTemplateMessageSet.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The grid must be filled before IniMessagearray, which builds the cache from its rows.
            Form.WxGrid.DataSource = Service.LoadWxMessageSet();
            IniMessagearray();
        }

        /// <summary>
        /// 载入模板: the template of the typed id is shown and becomes the selected row's.
        /// </summary>
        internal void btnLoadClick(object sender, EventArgs e)
        {
            IHashObject row = Form.WxGrid.SelectedRowData;
            if (row == null) return;
            string templateid = (Form.templateId.Text ?? string.Empty).Trim();
            Form.WxMessageGrid.DataSource = Service.LoadTemplate(templateid);
            if (row.GetValue<string>("templateid", string.Empty) != templateid)
            {
                row["templateid"] = templateid;
                Form.WxGrid.ModifySelectedRowData(row);
                SaveFlag = 1;
            }
        }

        /// <summary>
        /// The selected row's text, and its template id.
        /// </summary>
        public override void LoadMessage(int id)
        {
            base.LoadMessage(id);
            IHashObject row = Form.WxGrid.SelectedRowData;
            Form.templateId.Text = row == null ? string.Empty : row.GetValue<string>("templateid", string.Empty);
        }

        protected override void SaveMessageSet(IHashObject row, int isset, string message, int id)
        {
            Service.SaveWxMessageSet(isset, message, id, row.GetValue<string>("templateid", string.Empty));
        }
    }
}
