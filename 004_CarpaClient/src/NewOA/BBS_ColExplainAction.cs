/*
 * Edits the description of a forum column. doOK gathers the form's data, adds the typeid and the
 * description text, and sends them to the server. The dialog closes with OK only when the server
 * reports success.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Proxy = CarpaServer.NewOA.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.NewOA
{
    public partial class BBS_ColExplainAction : Galbenia.Windows.Controls.PageAction<CarpaClient.NewOA.BBS_ColExplainForm, Proxy.BBS_ColExplainServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doOK(object sender, EventArgs e)
        {
            // typeid and description are set explicitly over whatever SaveData returned, so the
            // text box content is what gets saved.
            IHashObject data = Form.SaveData();
            data["typeid"] = Form.typeid.Value;
            data["description"] = Form.menuDescrtion.Text;
            

                // The call is asynchronous and the lambda runs when the reply comes back. A false
                // result shows nothing and leaves the dialog open.
                Service.UpdateExplain(data, (result) =>
                {
                    if (result)
                    {
                        if (result)
                        {
                            Galbenia.Windows.Common.MessageBox.Show("保存成功");
                            Form.DoOk();
                        }
                    }
                });
            
			}
	   

        public BBS_ColExplainAction(CarpaClient.NewOA.BBS_ColExplainForm form) : base(form) { }

        public BBS_ColExplainAction() { }

        protected override CarpaClient.NewOA.BBS_ColExplainForm CreateForm()
        {
            return GamlReader.LoadForm<CarpaClient.NewOA.BBS_ColExplainForm>("NewOA/BBS_ColExplain.gaml");
        }
    }
}
