/*
 * Edit page for a measurement unit with two modes chosen by the optype page parameter. "m" fills
 * the fields from page parameters to modify an existing unit, and any other value prepares a new
 * entry with an auto-numbered code. The mode and unit id are copied into form fields, so the data
 * saved from the form carries them to the service.
 */
using System;
using System.Windows;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;

using Carpa.Collections;
using System.Windows.Browser;


using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common.Internal;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Base
{
    public class PtypeUnitEditAction : PageAction<PtypeUnitEditForm, PtypeUnitEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Ctrl+S clicks the save button, so it takes the same doSave path as a mouse click.
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, KJJSave);
            if (PageParams.GetValue<string>("optype", "") == "m")
            {
                Form.UserCode.Value = PageParams.GetValue<string>("usercode");
                Form.FullName.Value = PageParams.GetValue<string>("fullname");
                Form.Comment.Value = PageParams.GetValue<string>("comment");
                // OldName keeps the name as it was before editing, next to the editable FullName.
                Form.OldName.Value = PageParams.GetValue<string>("fullname");
            }
            else
            {
                Form.UserCode.Value = BaseUtilsClient.AutoNumber(PageParams.GetValue<string>("usercode"));
            }
            Form.optype.Value = PageParams.GetValue<string>("optype");
            Form.Unitsid.Value = PageParams.GetValue<string>("unitsid")??"";
        }

        public void KJJSave()
        {
            Form.SaveBtn.DoClick();
        }

        public void doSave(object sender, EventArgs e)
        {
            var data = Form.SaveData(false, true);
            var optype = data.GetValue<string>("optype", "");

            // Only "a" counts as an add; any other optype, including an empty one, takes the
            // modify path.
            if (optype == "a")
            {
                Service.doSave(data, () =>
                {
                    MessageBox.Show("计量单位添加成功");
                    // The next code is derived from the code just saved, and name and comment are
                    // cleared so another unit can be entered at once.
                    Form.UserCode.Value = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                    Form.FullName.Value = "";
                    Form.Comment.Value = "";
                    Form.UserCode.Focus();
                });
            }
            else
            {
                Service.doSave(data,
                    () =>
                    {
                        // In modify mode the form closes only after the success message is
                        // dismissed.
                        MessageBox.Show("计量单位修改成功！", () =>
                                                                {
                                                                    Form.Close();
                                                                });


                    });
            }
        }


        public PtypeUnitEditAction(PtypeUnitEditForm form)
            : base(form)
        {
        }

        public PtypeUnitEditAction()
        {
        }

        protected override PtypeUnitEditForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeUnitEditForm>("Base/PtypeUnitEdit.gaml");
        }
    }
}
