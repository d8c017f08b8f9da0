using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    /// <summary>
    /// Adds a user ("edit" false) or edits the user whose row OM_UserManageAction gave as the form's
    /// data ("edit" true, "id" the row's id); OK saves through Save or EditData and closes.
    /// </summary>
    public class OM_UserManageEditAction : PageAction<OM_UserManageEditForm, OM_UserManageEditServiceProxy>
    {
        public OM_UserManageEditAction(OM_UserManageEditForm form)
            : base(form)
        {
        }

        public OM_UserManageEditAction()
            : base()
        {
        }

        protected override OM_UserManageEditForm CreateForm()
        {
            return GamlReader.LoadForm<OM_UserManageEditForm>("Base/OM_UserManageEdit.gaml");
        }

        private bool IsEdit
        {
            get { return PageParams.GetValue<bool>("edit", false); }
        }

        /// <summary>
        /// A new account leaves the btype chosen for the old one.
        /// </summary>
        public void onClear(object sender, EventArgs e)
        {
            Form.btype.Value = null;
            Form.btype.Text = "";
        }

        public void doOK(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            if (data == null) return;
            WebServiceSucceedEventHandler<int> done = result =>
            {
                MessageBox.Show("保存成功!", () => Form.Close());
            };
            if (IsEdit)
            {
                data["id"] = PageParams["id"];
                Service.EditData(data, done);
            }
            else
            {
                Service.Save(data, done);
            }
        }
    }
}
