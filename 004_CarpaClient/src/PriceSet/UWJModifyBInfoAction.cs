/*
 * Hosts a form loaded from a GAML file and saves its data through the service proxy. The three
 * save handlers share the same path: they read the form with SaveData, pass it to Service.Save,
 * and branch on the integer result. A result of -1 or -2 shows a message, 0 counts as success, and
 * any other value does nothing. On success, doSaveAgain clears the inputs for the next entry,
 * while doSave and doOk both call DoOk. doChangeuser makes the nowchange field editable only while
 * trade is checked.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.PriceSet.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.PriceSet
{
    public class UWJModifyBInfoAction : PageAction<UWJModifyBInfoForm, UWJModifyBInfoServiceProxy>
    {
        public UWJModifyBInfoAction(UWJModifyBInfoForm form) : base(form)
        {
        }

        public UWJModifyBInfoAction()
        {
        }

        protected override UWJModifyBInfoForm CreateForm()
        {
            var form = GamlReader.LoadForm<UWJModifyBInfoForm>("PriceSet/UWJModifyBInfo.gaml");
            return form;
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        //保存并继续
        internal void doSaveAgain(object sender, EventArgs e)
        {
            // The form's current values are read before the call, so edits made while the save is
            // pending are not included.
            IHashObject value = Form.SaveData();
            Service.Save(value, result =>
            {
                if (result == -1)
                {
                    MessageBox.Show("保存失败，请稍后再试！");
                }
                else if (result == -2)
                {
                    MessageBox.Show("没有数据，请稍后再试！");
                }
                else if (result == 0)
                {
                    // Clearing happens only on result 0, so after a failure the user's input stays
                    // in place for a retry.
                    Form.Employee.Value = "";
                    Form.comment.Value = "";
                    Form.barterrate.Value = "";
                    Form.barterterm.Value = "";
                    // Both drop-downs go back to index 0 and both checkboxes are unchecked, so the
                    // form starts clean for the next record.
                    Form.discounttypeid.SelectedIndex = 0;
                    Form.pricetypeid.SelectedIndex = 0;
                    Form.nowchange.Value = 0;
                    Form.canchange.IsChecked = false;
                    Form.trade.IsChecked = false;
                }
            });
        }
        //保存并保持
        internal void doSave(object sender, EventArgs e)
        {
            IHashObject value = Form.SaveData();
            Service.Save(value, result =>
            {
                if (result == -1)
                {
                    MessageBox.Show("保存失败，请稍后再试！");
                }
                else if (result == -2)
                {
                    MessageBox.Show("没有数据，请稍后再试！");
                }
                else if (result == 0)
                {
                    Form.DoOk();
                }
            });
        }

        internal void doChangeuser(object sender, EventArgs e)
        {
            // Unchecking trade only locks nowchange. Any value already typed into it stays and is
            // saved.
            if (Form.trade.IsChecked)
            {
                Form.nowchange.IsReadOnly = false;
            }
            else
            {
                Form.nowchange.IsReadOnly = true;
            }
        }

        internal void doOk(object sender, EventArgs e)
        {
            IHashObject value = Form.SaveData();
            Service.Save(value, result =>
            {
                if (result == -1)
                {
                    MessageBox.Show("保存失败，请稍后再试！");
                }
                else if (result == -2)
                {
                    MessageBox.Show("没有数据，请稍后再试！");
                }
                else if (result == 0)
                {
                    Form.DoOk();
                }
            });
        }
    }
}
