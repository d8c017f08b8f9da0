/*
 * Edits one BBS column (catalog) record. On load it previews the chosen background colour and
 * enables the cascade check box only when flow checking is on. The flow-check box keeps that
 * enabled state in sync afterwards. DoBtnOkClick validates the record and sends it to the service.
 */
using System;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.NewOA.Proxy;
using Galbenia.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;

namespace CarpaClient.NewOA
{
    public class BBS_ColModifyAction : PageAction<BBS_ColModifyForm, BBS_ColModifyServiceProxy>
    {
        public BBS_ColModifyAction(BBS_ColModifyForm form) : base(form)
        {
        }

        public BBS_ColModifyAction()
        {
        }

        protected override BBS_ColModifyForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_ColModifyForm>("NewOA/BBS_ColModify.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The handler is called directly with null arguments so that the colour box shows its
            // loaded value before the user changes anything.
            this.DoBackColorChange(null, null);
            this.CascadeCheckIsEnabled();
        }
        public void DoBackColorListItemRendering(object sender, ListItemRenderingEventArgs e)
        {
            // Each list item is painted with its own value as the colour, so the list works as a
            // colour swatch.
            e.BackColor = (string)e.Value;
        }

        public void DoBackColorChange(object sender, EventArgs e)
        {
            DropDownEdit control = this.Form.edBackColor;
            control.BackColor = (string)control.Value;
        }
        private void CascadeCheckIsEnabled()
        {
            IHashObject orderObj = this.Form.SaveData();
            // Only an "isflowcheck" value of 1 enables the cascade check box. Any other value
            // disables it.
            if (orderObj.GetValue<int>("isflowcheck") == 1)
                this.Form.CascadeCheck.IsEnabled = true;
            else
                this.Form.CascadeCheck.IsEnabled = false;
        }
        public void DoBtnOkClick(object sender, EventArgs e)
        {
            IHashObject orderObj = this.Form.SaveData();
            // CheckError is used as a guard. The record must be non-null and have a non-empty
            // "name" before ModifyCatalog is called.
            UIUtils.CheckError(orderObj == null, "栏目数据不能为空！");
            UIUtils.CheckError(orderObj["name"] == null || orderObj["name"].ToString() == "", "栏目名称不能为空！");
            // The form closes with DoOk only after the user dismisses the success message.
            this.Service.ModifyCatalog(orderObj, delegate() { MessageBox.Show("修改栏目成功！", this.Form.DoOk); });
        }

        public void DoFlowCheckChange(object sender, EventArgs e)
        {
            if (((CheckBox)sender).IsChecked)
                this.Form.CascadeCheck.IsEnabled = true;
            else
                this.Form.CascadeCheck.IsEnabled = false;
        }

        public void DoListItemRendering(object sender, ListItemRenderingEventArgs e)
        {
            // Items show only an icon named by their value, with the text cleared.
            e.Icon = e.Value.ToString();
            e.Text = null;
        }
    }
}
