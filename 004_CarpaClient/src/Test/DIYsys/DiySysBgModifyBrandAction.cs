/*
 * Edits an existing brand. Its text fields are filled from page params, and Ctrl+S clicks OK only
 * while OK is enabled. doModifyBrand sends the form data plus the page's typeid to ModifyBrand,
 * then shows a message and closes the form in the completion callback.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Test.DIYsys.Proxy;
using CarpaClient.Common;
using Carpa.Collections;

namespace CarpaClient.Test.DIYsys
{
    public class DiySysBgModifyBrandAction : PageAction<DiySysBgModifyBrandForm, DiySysBgModifyBrandServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Galbenia.Windows.Common.CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);
            InitializeTextEdit();
        }
        private void DoCtrlS()
        {
            if (this.Form.btnOk.IsEnabled)
                this.Form.btnOk.DoClick();
        }
        private void InitializeTextEdit()
        {
            // "typenumber" and "fullname" must be non-null, since ToString is called on them
            // directly; a null "name" or "remark" becomes "".
            this.Form.edUserCode.Text = this.PageParams["typenumber"].ToString();
            this.Form.edFullName.Text = this.PageParams["fullname"].ToString();
            this.Form.edName.Text = this.PageParams["name"] != null ? this.PageParams["name"].ToString() : "";
            this.Form.edComment.Text = this.PageParams["remark"] != null ? this.PageParams["remark"].ToString() : "";
        }
        public void doModifyBrand(object sender, EventArgs e)
        {
            IHashObject HTable = Form.SaveData();

            // An empty code or full name returns silently, with no message and no service call.
            if (this.Form.edUserCode.Text == "")
                return;
            if (this.Form.edFullName.Text == "")
                return;
            // typeid comes from the page params, not from the form, so it identifies the brand
            // being edited.
            HTable["typeid"] = this.PageParams["typeid"].ToString();
            Service.ModifyBrand(HTable, () => { 
                Galbenia.Windows.Common.MessageBox.Show("修改成功"); 
                this.Form.Close(); 
            });
        }
        public DiySysBgModifyBrandAction(DiySysBgModifyBrandForm form)
            : base(form)
        {
        }

        public DiySysBgModifyBrandAction()
        {
        }

        protected override DiySysBgModifyBrandForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DiySysBgModifyBrandForm>("Test/DIYsys/DiySysBgModifyBrand.gaml");
        }
    }
}
