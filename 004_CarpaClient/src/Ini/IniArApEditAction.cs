/*
 * Runs an edit dialog loaded from Ini/IniArApEdit.gaml. doChange keeps the derived total2 field in
 * step with total and total1. doOk merges the page's ctypeid, typeid and mode parameters into the
 * form data and saves it through the service, closing the dialog only when the save reports
 * success.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Ini;
using CarpaClient.Selector;
using CarpaServer.Ini;
using CarpaServer.Ini.Proxy;

namespace CarpaClient.Ini
{
    public class IniArApEditAction : PageAction<IniArApEditForm, IniArApEditServiceProxy>
    {

        

        public override void Initialize()
        {
            base.Initialize();


        }
        internal void doOk(object sender, EventArgs e)
        {
            IHashObject para = Form.PageParams;
            IHashObject data = Form.SaveData(true);
            string ctypeid = para.GetValue<string>("ctypeid");
            string typeid = para.GetValue<string>("typeid");
            string mode = para.GetValue<string>("mode");
            // The keys come from the page parameters, not the form, so the record being edited is
            // the one the caller chose.
            data["ctypeid"] = ctypeid;
            data["typeid"] = typeid;
            data["mode"] = mode;
            Service.Save(data, delegate(bool result)
            {
                // On a false result the dialog stays open so the user can correct the values.
                if (result)
                    Form.DoOk();
            });

        }
        internal void doChange(Object sender, EventArgs e)
        {
            
            IHashObject tempdata1 = Form.SaveData();
            // Missing values count as zero; for example total 100 and total1 30 give total2 70,
            // and total 50 with no total1 gives 50.
            tempdata1["total2"] = tempdata1.GetValue<decimal>("total",new decimal(0))- tempdata1.GetValue<decimal>("total1",new decimal(0));
            // The whole data object is rebound so the form shows the recomputed total2.
            Form.DataSource=tempdata1;
           


        }
        private void IntSatum(bool result)
        {

            Form.DoOk();
        }


        public IniArApEditAction(IniArApEditForm form)
            : base(form)
        {
        }
        public IniArApEditAction()
        {
        }
        protected override IniArApEditForm CreateForm()
        {
            return GamlReader.LoadForm<IniArApEditForm>("Ini/IniArApEdit.gaml");
        }
    }
}
