/*
 * Builds one multi-select editor per item ID passed in the page parameters, checks what the user
 * picked and sends it to the server in one call. Initialize reads the "pid", "itemids" and "cols"
 * parameters, and AddControls turns each ID into an editor whose Name is the ID and whose Label is
 * the matching column text. doOk walks those editors in panel order and rejects the save if any is
 * blank or contains "я". It then sends the values both as a name-to-text map and as two "я"-joined
 * strings whose entries line up by position. Ctrl+S reuses the OK button's click handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Common.Internal;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CommonAttribute;
using ServiceProxy = CarpaServer.Base.Proxy.AddCustomPlusItemValueServiceProxy;

namespace CarpaClient.Base
{
    [ExtendMap]
    public class AddCustomPlusItemValueAction : PageAction<AddCustomPlusItemValueForm, ServiceProxy>
    {
        /// <summary>
        /// Holds the "pid" page parameter; doOk sends it to the server and to the free-item sync
        /// after a successful save.
        /// </summary>
        public string pulsitemid = string.Empty;
        /// <summary>
        /// Comma-separated item IDs from the "itemids" parameter; AddControls turns each one into
        /// an editor.
        /// </summary>
        public string itemIds = string.Empty;

        public override void Initialize()
        {
            base.Initialize();
            IHashObject pars = Form.PageParams;
            // ToString on a missing parameter throws, so both "pid" and "itemids" must be
            // supplied.
            pulsitemid = pars["pid"].ToString();
            itemIds = pars["itemids"].ToString();
            // Must come after the fields are filled, because AddControls reads itemIds.
            AddControls();
            Form.Loaded += new EventHandler(Form_Loaded);
            //热键
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);
        }



        private void DoCtrlS()
        {
            // A disabled OK button makes the hotkey do nothing, so Ctrl+S cannot get round the
            // form's own enabling rules.
            if (Form.btnOk.IsEnabled)
            {
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.btnOk.DoClick();
                });
            }
        }
        void Form_Loaded(object sender, EventArgs e)
        {
            // Focus is deferred to the dispatcher so it runs after loading finishes; the cast
            // expects the panel to hold at least one editor.
            Form.Dispatcher.BeginInvoke(() =>
            {
                ((XWSelectorEdit)Form.mainpanel.Items[0]).Focus();
            });
        }

        public void AddControls()
        {
            string[] itemIdArray = itemIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Labels are matched to IDs by index, so "cols" needs at least as many entries as
            // "itemids".
            string[] cols = Form.PageParams["cols"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            double height = 0;
            for (int i = 0; i < itemIdArray.Length; i++)
            {
                XWSelectorEdit edit = new XWSelectorEdit();
                edit.Label =cols[i];
                edit.Name = itemIdArray[i];
                edit.Width = 260;
                edit.LabelTextColor = "blue";
                edit.Required = true;
                edit.MaxLength = 1000;
                edit.TypeName = "selectselfdatatypedata";
                edit.DataField = "_id";
                edit.DisplayField = "fullname";
                edit.AllowHandInput = true;
                edit.Tag = itemIdArray[i];
                // Each editor is added both to Form.Controls and to mainpanel; doOk and ClearData
                // read only mainpanel.Items.
                edit.Params = "isMultiple =1";
                Form.Controls.Add(edit);
                Form.mainpanel.Items.Add(edit);
                height = height + 25;
            }
            Form.buttonpanel.Render();
            Form.mainpanel.Render();
            // Height grows by 25 per editor and is capped at 100. For example, 3 items give 75 and
            // 5 items give 100.
            Form.test.Height = System.Math.Min(100, height);
        }

        public void doOk(object sender, EventArgs e)
        {
            IHashObject pars = new HashObject();
            // This local hides the itemIds field and is rebuilt from the editors' names.
            string itemIds = string.Empty;
            string valuesIds = string.Empty;
            foreach (object item in Form.mainpanel.Items)
            {
                XWSelectorEdit dataselect = (XWSelectorEdit)item;
                if (dataselect.Text.Trim().Length == 0)
                {
                    MessageBox.Show("[" + dataselect.Label + "]必须填写!");
                    return;
                }
                // "я" is the separator used in the joined strings below, so a value containing it
                // would split wrongly.
                if (dataselect.Text.Contains("я"))
                {
                    MessageBox.Show("[" + dataselect.Label + "]不能包含不明确的字符!");
                    return;
                }
                pars.Add(dataselect.Name, dataselect.Text);
                // Each name and value gets a trailing separator, and the last one is trimmed
                // below. For example, editors a and b holding x and y give "aяb" and "xяy".
                itemIds = itemIds + dataselect.Name + "я";
                valuesIds = valuesIds + dataselect.Text + "я";
            }
            if (itemIds.Length > 0)
            {
                itemIds = itemIds.Remove(itemIds.Length - 1);
            }
            if (valuesIds.Length > 0)
            {
                valuesIds = valuesIds.Remove(valuesIds.Length - 1);
            }
            Service.AddData(pulsitemid, pars, itemIds, valuesIds, res =>
            {
                // Result 1 means saved, which triggers a free-item sync and closes the form.
                // Result 2 reports a duplicate value, and any other result is reported as a
                // failure.
                if (res ==1)
                {
                    CarpaServer.Base.Proxy.PtypeListServiceProxy api = new CarpaServer.Base.Proxy.PtypeListServiceProxy();
                    api.SyncFreeitem(1, string.Empty, pulsitemid);
                    MessageBox.Show("保存成功!");
                    Form.DoOk();
                }
                else if(res==2)
                {
                    MessageBox.Show("不能添加相同的值!");
                }
                else
                {
                    MessageBox.Show("保存失败!");
                }
            });
        }

        public void btnCannel(object sender, EventArgs e)
        {
            Form.Close();
        }

        public void ClearData()
        {
            for (int i = 0; i < Form.mainpanel.Items.Count; i++)
            {
                XWSelectorEdit dataselect = (XWSelectorEdit)Form.mainpanel.Items[i];
                dataselect.Text = string.Empty;
            }
        }

        public AddCustomPlusItemValueAction(AddCustomPlusItemValueForm form)
            : base(form)
        {
        }

        public AddCustomPlusItemValueAction()
            : base()
        {
        }

        protected override AddCustomPlusItemValueForm CreateForm()
        {
            return GamlReader.LoadForm<AddCustomPlusItemValueForm>("Base/AddCustomPlusItemValue.gaml");
        }
    }
}
