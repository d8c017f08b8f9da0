/*
 * Adds, edits or views a commodity brand, depending on the optype page parameter. Initialize locks
 * fields according to that mode and binds Ctrl+S to a click on btnOk. doSave sends the form data
 * to the service; after an add it clears the form for the next entry, and after an edit it closes
 * the form. doChange rejects a parent brand that is the brand itself or one of its descendants, by
 * comparing typeid prefixes.
 */
using System;




using System.Windows;

using System.Windows.Controls;


using System.Windows.Ink;



using System.Windows.Media.Animation;

using CarpaServer.Lanvato.Proxy;

using Carpa.Collections;

using Galbenia.Windows.Gaml;

using CarpaClient.Plug;

using Galbenia.Windows.Controls;


using Galbenia.Windows.Common;


using MessageBox = Galbenia.Windows.Common.MessageBox;



namespace CarpaClient.Lanvato

{
    public class LanvatoCommodityEditAction : PageAction<LanvatoCommodityEditForm, LanvatoCommodityEditServiceProxy>

    {

        public override void Initialize()

        {

            base.Initialize();



            CarpaBrowser.RegisterHotKeyMethod(this.Form, Shortcut.CtrlS, this.KJJSave);

            // "v" is view mode: all inputs and the OK button are disabled.
            if (this.PageParams.GetValue("optype","") == "v")

            {

                this.Form.UserCode.IsEnabled = false;

                this.Form.FullName.IsEnabled = false;

                this.Form.selectptypelanvato.IsEnabled = false;

                this.Form.Comment.IsEnabled = false;

                this.Form.btnOk.IsEnabled = false;

            }

            else if (this.PageParams.GetValue("optype", "") == "m" && this.PageParams.GetValue("issys","1") == "1")

            {

                this.Form.selectptypelanvato.IsEnabled = false;

            }

            else

            {

                this.Form.selectptypelanvato.IsEnabled = true;

            }

        }

        public void KJJSave()

        {

            // The hotkey clicks btnOk instead of calling doSave, so it goes through the same
            // button path as a mouse click.
            this.Form.btnOk.DoClick();

        }



        internal void doSave(object sender, EventArgs e)

        {

            IHashObject data = this.Form.SaveData(false, true);



            var optype = data.GetValue<string>("optype", "");

            // Only "a" and "m" save; any other optype returns without calling the service.
            if (optype == "a")

            {

                this.Service.doSave(data,

                  delegate

                  {

                      MessageBox.Show("商品品牌添加成功",

                          delegate()

                          {

                              // After an add, the form stays open for the next entry, and the code
                              // field is pre-filled from the saved usercode by AutoNumber.
                              this.Form.UserCode.Value = CarpaClient.Base.BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));

                              this.Form.FullName.Value = "";

                              this.Form.Comment.Value = "";

                              this.Form.UserCode.Focus();

                          });

                  }

                  );

            }

            else if (optype == "m")

            {

                this.Service.doSave(data, delegate

                {

                    MessageBox.Show("商品品牌修改成功！", delegate()

                   {

                       this.Form.Close();

                   });

                });

            }

        }

        internal void doChange(object sender, EventArgs e)

        {

            if (string.IsNullOrEmpty(this.Form.selectptypelanvato.Value.ToString()) || string.IsNullOrEmpty( this.Form.typeid.Value.ToString())) return;



            string selected = this.Form.selectptypelanvato.Value.ToString();

            string typeid = this.Form.typeid.Value.ToString();

            // Example: typeid "00001" with selected "0000100002" gives prefix "00001", which
            // matches and is rejected. Selected "000", shorter than typeid, is compared whole,
            // does not match, and is accepted.
            string prefix = selected.Length >= typeid.Length ? selected.Substring(0, typeid.Length) : selected;

            if (prefix == typeid)

            {

                MessageBox.Show("【所属品牌】不能选自己以及子类,请重新选择！", delegate()

                {

                    // Both Value and Text are cleared so that the selector holds no id and shows
                    // no label.
                    this.Form.selectptypelanvato.Value = string.Empty;

                    this.Form.selectptypelanvato.Text = string.Empty;

                    this.Form.selectptypelanvato.Focus();

                });



            }

        }





        public LanvatoCommodityEditAction(LanvatoCommodityEditForm form)

            : base(form)

        {

        }



        public LanvatoCommodityEditAction()

        {

        }



        protected override LanvatoCommodityEditForm CreateForm()

        {

            return GamlReader.LoadForm<LanvatoCommodityEditForm>("Lanvato/LanvatoCommodityEdit.gaml");

        }

    }

}
