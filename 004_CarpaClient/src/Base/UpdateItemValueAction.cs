/*
 * Edits a set of item values for one record. Initialize reads the record id, a comma-separated
 * list of item ids, their captions and a table of current values from the page parameters. It then
 * creates one required text box per item. OK checks that no box is blank and sends the values both
 * as a name-to-text map and as joined strings to the service's UpdateData. Afterwards it reports
 * success when the result is 1.
 */
using System;

using Carpa.Net;
using Carpa.Collections;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Buy;
using CarpaClient.Common;

using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class UpdateItemValueAction : PageAction<UpdateItemValueForm, UpdateItemValueServiceProxy>
    {
        #region 事件
        /// <summary>
        /// Read from the "pid" page parameter and not used by any other member here.
        /// </summary>
        public string pulsitemid = string.Empty;
        public string itemIds = string.Empty;
        public string id=string.Empty;
        /// <summary>
        /// Current values keyed by caption text. AddControls fills each box with the value stored
        /// under its label.
        /// </summary>
        public IHashObject tab;
        
        public override void Initialize()
        {
            base.Initialize();
            IHashObject param = Form.PageParams;
            // Each of these keys must be present in the page parameters before AddControls runs.
            pulsitemid = param["pid"].ToString();
            itemIds = param["itemids"].ToString();
            tab = (IHashObject)param["tab"];
            id = param["id"].ToString();
            AddControls();
        }

        public void AddControls()
        {
            // Empty entries are dropped, so "a,,b" yields two items.
            string[] itemIdsArrs = itemIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // Captions are matched to item ids by position, so "cols" must have at least as many
            // entries as "itemids".
            string[] pcols = Form.PageParams["cols"].ToString().Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < itemIdsArrs.Length; i++)
            {
                var tf = new TextEdit();
                tf.Label = pcols[i];
                tf.Text = tab[tf.Label].ToString();
                // The box's name holds the item id, which is later sent as the key for its value.
                tf.Name = itemIdsArrs[i];
                tf.Width = 200;
                tf.Required = true;
                Form.mainpanel.Items.Add(tf);
            }
            // Render is called once, after all boxes are added, to lay the panel out.
            Form.mainpanel.Render();
        }

        public void btnCannel(object sender, EventArgs e)
        {
            Form.DoCancel();
        }

        public void btnOk(object sender, EventArgs e)
        {
            // SaveData is called first so the form writes back what was typed.
            Form.SaveData();
            IHashObject tp = new HashObject();           
            string itemvalues = string.Empty;
            string itemids=string.Empty;

            foreach (var i in Form.mainpanel.Items)
            {
                var tf = (TextEdit)i;
                // The first blank box shows a message and aborts, so nothing is sent.
                if (tf.Text.Trim().Length == 0)
                {
                    MessageBox.Show("[" + tf.Label + "]必须填写!");
                    return;
                }
                tp.Add(tf.Name, tf.Text);
                // Values are joined with "я". For "x" and "y" this gives "xяyя", and the last
                // separator is then removed to give "xяy".
                itemvalues += tf.Text + "я";
                // The last separator is removed from the values only, so the joined ids keep
                // theirs.
                itemids += tf.Name + "я";

            }
            // The string is empty only when the panel has no items.
            if (itemvalues.Length > 0)
                itemvalues = itemvalues.Remove(itemvalues.Length - 1);

            Service.UpdateData(id, tp,itemids,itemvalues,res =>
            {
                // Only a result of 1 counts as success. In both cases the dialog stays open.
                if (res == 1)
                {
                    MessageBox.Show("修改成功!");
                }
                else
                {
                    MessageBox.Show("修改失败!");
                }
            });
        }


        #endregion

        #region 构造函数

        public UpdateItemValueAction(UpdateItemValueForm form) : base(form) { }
        public UpdateItemValueAction() { }

        #endregion

        #region 实现

        protected override UpdateItemValueForm CreateForm()
        {
            return GamlReader.LoadForm<UpdateItemValueForm>("Base/UpdateItemValue.gaml");
        }      

        #endregion

       

    }
}
