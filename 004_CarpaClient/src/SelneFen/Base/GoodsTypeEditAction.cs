/*
 * Edits one record from page parameters. Optype "m" prefills the code, name and comment; any other
 * optype gets a code from BaseUtilsClient.AutoNumber. doSave sends the form data to the service.
 * With optype "a" the page stays open for the next entry; otherwise it closes after the success
 * message. Ctrl+S clicks the save button, so the hotkey behaves like the button.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Base;

namespace SelneFen.Base
{
    public class GoodsTypeEditAction : PageAction<GoodsTypeEditForm, GoodsTypeEditServiceProxy>
    {

        public GoodsTypeEditAction(GoodsTypeEditForm form)
            : base(form)
        {
        }

        public GoodsTypeEditAction()
        {
        }

        protected override GoodsTypeEditForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<GoodsTypeEditForm>("Base/GoodsTypeEdit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, KJJSave);
            if (PageParams.GetValue<string>("optype", "") == "m")
            {
                Form.UserCode.Value = PageParams.GetValue<string>("usercode");
                Form.FullName.Value = PageParams.GetValue<string>("fullname");
                Form.Comment.Value = PageParams.GetValue<string>("comment");
                // OldName keeps the name as it was when the page opened, while FullName can be
                // edited.
                Form.OldName.Value = PageParams.GetValue<string>("fullname");
            }
            else
            {
                // Any optype other than "m" takes this branch, including a missing one, since the
                // default is the empty string.
                Form.UserCode.Value = BaseUtilsClient.AutoNumber(PageParams.GetValue<string>("usercode"));
            }

            // optype is copied into the form so SaveData carries it back, and doSave branches on
            // it.
            Form.optype.Value = PageParams.GetValue<string>("optype");
            Form.Unitsid.Value = PageParams.GetValue<string>("unitsid") ?? "";
        }

        public void KJJSave()
        {
            Form.SaveBtn.DoClick();
        }

        public void doSave(object sender, EventArgs e)
        {
            var data =  Form.SaveData(false,true);
            string optype = data.GetValue<string>("optype","");
            if (optype == "a")
            {
                this.Service.doSave(data, () =>
                {
                    MessageBox.Show("计量单位添加成功");
                    // The next code is numbered from the one just saved, and the name and comment
                    // are cleared for another entry.
                    Form.UserCode.Value = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                    Form.FullName.Value = "";
                    Form.Comment.Value = "";
                    Form.UserCode.Focus();
                });
    	    }
			else
			{
                // For any optype other than "a", the form closes only after the success message is
                // dismissed.
                this.Service.doSave(data, () =>
                {
                    MessageBox.Show("计量单位修改成功！", () =>
                    {
                        Form.Close();
                    });
                });
            }
        }
    }
}
