/*
 * Drives an edit page for account-type opening balances. CreateForm supplies the form loaded from
 * a GAML file. Initialize titles the form from the "type" page parameter, copies typeid and type
 * into form fields, and puts focus on total. doOk sends the form's data to AtypeStartSave and
 * closes the form only after a confirmation message.
 */
using System;
using System.Collections.Generic;

using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

using CarpaClient;
using CarpaClient.Utils;
using CarpaServer.Service.Proxy;
using Carpa.Collections;
using System.Windows;

namespace CarpaClient.Service
{
    public class AtypeStartEditAction : PageAction<AtypeStartEditForm, AtypeStartEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // SetTitle runs twice, once for the window title and once for the visible heading.
            Form.Title = SetTitle();
            Form.DisplayTitle.Text = SetTitle();
            Form.typeid.Value = PageParams.GetValue<string>("typeid");
            Form.type.Value = PageParams.GetValue<string>("type");
            Form.sTypeHPanel.IsVisible = SysData.IfSType;
            Form.total.Focus();
        }



        /// <summary>
        /// Matches the "type" parameter against three keys (fixed, others, cashbank); for example
        /// "cashbank" returns its title, while any other value, or none, returns an empty string.
        /// </summary>
        private string SetTitle()
        {
            string type = PageParams.GetValue<string>("type");
            Dictionary<string, string> typeDictionary = new Dictionary<string, string>();

            typeDictionary.Add("fixed", "固定资产期初");
            typeDictionary.Add("others", "其他业务期初");
            typeDictionary.Add("cashbank", "现金银行期初");
            foreach (KeyValuePair<string, string> item in typeDictionary)
            {
                if (type == item.Key) return item.Value;
            }
            return "";

        }



        public void doOk(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();


            // Form.DoOk runs only inside the save callback after the success message closes, so
            // the form stays open unless that callback fires.
            Service.AtypeStartSave(data, delegate
            {
                Galbenia.Windows.Common.MessageBox.Show("期初保存成功！", delegate
                {
                    Form.DoOk();
                });
            });
        }



        #region PageAction 成员

        public AtypeStartEditAction(AtypeStartEditForm form)
            : base(form)
        {
        }

        public AtypeStartEditAction()
        {

        }

        protected override AtypeStartEditForm CreateForm()
        {
            return GamlReader.LoadForm<AtypeStartEditForm>("Service/AtypeStartEdit.gaml");
        }

        #endregion
    }
}
