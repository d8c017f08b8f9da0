/*
 * Dialog for adding a category to an etype commission group, also reused as a read-only view.
 * Initialize shows the parent name from the page parameters and, for flag "show", switches to
 * display mode. doConfirm sends the entered data, together with the typeid passed in, to the
 * service and closes with OK after the success message.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

using Carpa.Collections;
using CarpaServer.AdvancedCommission.Proxy;
using Carpa.Net;
using System.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.AdvancedCommission
{
    /// <summary>
    /// ADD_ETYPECommission.cs组别新增分类
    /// </summary>
    public class AddEtypeCommissionTypeAction : PageAction<AddEtypeCommissionTypeForm, AddEtypeCommissionTypeServiceProxy>
    {
    
        public AddEtypeCommissionTypeAction(AddEtypeCommissionTypeForm form) : base(form) {  }
        public AddEtypeCommissionTypeAction() { }
        public override void Initialize()
        {
            base.Initialize();

            Form.parname.Text = PageParams["fullname"].ToString();
            string flag = PageParams["flag"].ToString();

            // In show mode every input is disabled. The etypeid field is swapped for a label
            // holding the name the service returns, the parent name is fetched from parid, and OK
            // is hidden so nothing can be saved.
            if (flag == "show")
            {
                this.Form.fullname .IsEnabled = false;
                this.Form.parname .IsEnabled = false;
                this.Form.etypeid.IsEnabled = false;
                Form.fullname.Text = PageParams["fullname"].ToString();
                Form.showetypeid.Text = Service.DoShowEtypeName(PageParams["etypeid"].ToString());
                Form.showetypeid.IsVisible = true;
                Form.etypeid.IsVisible = false;
                Form.parname.Text = Service.DoShow(PageParams["parid"].ToString()); //上级表名
                this.Form.btnOk.IsVisible = false;
            }
        }
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            data["typeid"] = PageParams["typeid"]; //传进来id赋值
           // DoOk runs from the message box callback, so the form closes only after the success
           // message is shown.
           Service.AddandDel(data ,() =>
            {
                MessageBox.Show("分类成功!", () =>
                {
                    Form.DoOk();
                });
            });
        }

        protected override AddEtypeCommissionTypeForm CreateForm()
        {
            return GamlReader.LoadForm<AddEtypeCommissionTypeForm>("AdvancedCommission/AddEtypeCommissionType.gaml");
        }

    }
}
