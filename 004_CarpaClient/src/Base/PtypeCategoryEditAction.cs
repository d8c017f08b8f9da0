/*
 * Drives the product-category edit form. In view mode ("optype" "v") every editable field and the
 * save button are disabled. Saving reads the form data and calls the service's doSave, and the
 * "optype" in that data decides what happens next: an add resets the form for another entry, and a
 * modify closes it. doChange stops the parent-category selector from choosing the category itself
 * or any category below it.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using CarpaClient.Utils;


namespace CarpaClient.Base
{
    public class PtypeCategoryEditAction : ReportBasePager<PtypeCategoryEditForm, PtypeCategoryEditServiceProxy>
    {
        public PtypeCategoryEditAction(PtypeCategoryEditForm form)
            : base(form)
        {
        }

        public PtypeCategoryEditAction()
        {
        }

        protected override PtypeCategoryEditForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeCategoryEditForm>("Base/PtypeCategoryEdit.gaml");
        }

        #region 场景事件
        public override void Initialize()
        {
            base.Initialize();
            // Ctrl+S goes through KJJSave, which clicks the save button instead of calling doSave
            // directly, so the shortcut gets the same click handling as the mouse.
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, KJJSave);
            if (PageParams.GetValue<string>("optype", "") == "v")
            {
                Form.UserCode.IsEnabled = false;
                Form.FullName.IsEnabled = false;
                Form.selectptypecategory.IsEnabled = false;
                Form.Comment.IsEnabled = false;
                Form.SaveBtn.IsEnabled = false;
            }
 
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void KJJSave()
        {
            Form.SaveBtn.DoClick();
        }

        public void doSave(object sender, System.EventArgs e)
        {

            IHashObject data = Form.SaveData(false, true);

            // Only "a" (add) and "m" (modify) lead to a save; any other value, including an empty
            // one, does nothing.
            string optype = data.GetValue<string>("optype", "");
            if (optype == "a")
            {
                Service.doSave(data, delegate
                      {
                          MessageBox.Show("商品类别添加成功");
                          // After a successful add the form stays open for the next entry. The
                          // code field is refilled with BaseUtilsClient.AutoNumber of the code
                          // just saved, the name and comment are cleared, and focus goes back to
                          // the code field.
                          Form.UserCode.Value = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                          Form.FullName.Value = "";
                          Form.Comment.Value = "";
                          Form.UserCode.Focus();                        
                      });

            }
            else if (optype == "m")
            {
                Service.doSave(data, () =>
                {
                    // In modify mode the form closes only after the success message is dismissed.
                    MessageBox.Show("商品类别修改成功！", () =>
                    {
                        this.Form.Close();
                    });
                });

            }
        }
        #endregion

        #region 界面交互
        /// <summary>
        /// 【所属类别】发生变化后判断所属类别和商品类型是否正确
        /// </summary>
        internal void doChange(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Form.selectptypecategory.Value.ToString()) || string.IsNullOrEmpty(Form.typeid.Value.ToString())) { return; }
            // The selected id is cut to the length of the edited category's id and then compared
            // with it. Editing "00001" and picking "0000100003" gives "00001", which matches and
            // is rejected; picking "00002" passes. A selected id shorter than the edited id is
            // compared whole, so it can never match.
            string selecttypeid = Form.selectptypecategory.Value.ToString().Length >= Form.typeid.Value.ToString().Length ? Form.selectptypecategory.Value.ToString().Substring(0, Form.typeid.Value.ToString().Length) : Form.selectptypecategory.Value.ToString();
            string typeid = Form.typeid.Value.ToString();
            if (selecttypeid == typeid)
            {
                MessageBox.Show("【所属类别】不能选自己以及子类,请重新选择！", () =>
                {
                    // Value and Text are both cleared so the selector shows nothing, and focus
                    // returns to it for another choice.
                    this.Form.selectptypecategory.Value = string.Empty;
                    this.Form.selectptypecategory.Text = string.Empty;
                    this.Form.selectptypecategory.Focus();

                });
            }

        }
        #endregion
    }
}
