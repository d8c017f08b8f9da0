/*
 * Backs the form for adding, editing or viewing tax-rate information. doLoaded sets the form up
 * from the "actiontype" page parameter: "read" disables input, "edit" keeps the loaded values, and
 * any other value is treated as a new record. doOk sends the form data through the service, then
 * shows a success message and closes the form. ChangePyCode fills the pinyin code from the full
 * name, and CreateForm loads the layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;

using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaServer;

using CarpaClient.Base;

namespace CarpaClient.Base
{
    /// <summary>
    /// <c-user:TaxInfoEdit> 编辑税率信息
    /// </summary>
    [GamlXmlNode("T c-user:TaxInfoEdit")]
    public class TaxInfoEditAction : ReportBasePager<TaxInfoEditForm, CarpaServer.Base.Proxy.TaxInfoEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doOk(Object sender, EventArgs e)
        {
            string msg = string.Empty;
            // These form values go to the service, with "actiontype" overwritten so the server
            // only ever receives "edit" or "".
            IHashObject pageParams = Form.SaveData();
            // Any actiontype other than "edit" counts as adding. For example, a missing value, ""
            // or "read" all take this branch.
            if (this.PageParams.GetValue<string>("actiontype", string.Empty) != "edit")
            {
                msg = "基本信息添加成功";
                if (pageParams.ContainsKey("actiontype"))
                    pageParams["actiontype"] = "";
                else
                    pageParams.Add("actiontype", "");
            }
            else
            {
                msg = "基本信息修改成功";
                if (pageParams.ContainsKey("actiontype"))
                    pageParams["actiontype"] = "edit";
                else
                    pageParams.Add("actiontype", "edit");
            }
            // Form.DoOk runs only in the message box callback, so the form closes after the save
            // returns and the message is dismissed.
            Service.Save(pageParams, delegate
              {
                  Galbenia.Windows.Common.MessageBox.Show(msg,
                                delegate
                                {
                                    Form.DoOk();
                                });
              });
        }

        public void doLoaded(Object sender, EventArgs e)
        {
            IHashObject pageParams = Form.SaveData(true);
            // An edited record keeps its values, and only a new record gets a user code generated
            // from the "usercode" page parameter.
            if (this.PageParams.GetValue<string>("actiontype", string.Empty) == "edit")
            {
            }
            else if (this.PageParams.GetValue<string>("actiontype", string.Empty) == "read")
            {
                // In read mode the base info area and the OK button are disabled, so doOk cannot
                // be triggered from the button.
                Form.baseinfo.IsEnabled =
                Form.btnOk.IsEnabled = false;
            }
            else
                Form.UserCode.Text = BaseUtilsClient.AutoNumber(PageParams.GetValue<string>("usercode"));
            // The tax type index comes from "taxtype" and defaults to 0. It is applied in every
            // mode.
            Form.TaxType.SelectedIndex = PageParams.GetValue<int>("taxtype", 0);
        }

        public void ChangePyCode(Object sender, EventArgs e)
        {
            // The pinyin code is recalculated from the whole full name each time this handler
            // fires.
            Form.PyCode.Text = Galbenia.Common.StringUtils.GetPinyinCode(Form.FullName.Text);
        }

        public TaxInfoEditAction(TaxInfoEditForm form)
            : base(form)
        {
        }

        public TaxInfoEditAction()
            : base()
        {
        }

        protected override TaxInfoEditForm CreateForm()
        {
            return GamlReader.LoadForm<TaxInfoEditForm>("Base/TaxInfoEdit.gaml");
        }
    }
}
