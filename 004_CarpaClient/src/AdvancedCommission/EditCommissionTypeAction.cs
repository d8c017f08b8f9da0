/*
 * Dialog that changes an employee's commission type. Initialize shows the name passed in the
 * efullname page param. doConfirm sends the etypeid page param, together with the typeid chosen on
 * the form, to Service.Edit.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.AdvancedCommission.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using SelneFen.AdvancedCommission;
namespace CarpaClient.AdvancedCommission
{
    /// <summary>
    /// 修改职员的提成类型
    /// </summary>
    public class EditCommissionTypeAction : PageAction<EditCommissionTypeForm,EditCommissionTypeServiceProxy>
    {
        public EditCommissionTypeAction(EditCommissionTypeForm form)
            : base(form)
        {
        }
        //默认构造函数
        public EditCommissionTypeAction()
        {
        }

        //重写创建窗体
        protected override EditCommissionTypeForm CreateForm()
        {
            return GamlReader.LoadForm<EditCommissionTypeForm>("AdvancedCommission/EditCommissionType.gaml");
        }

        //初始化方法
        public override void Initialize()
        {
            base.Initialize();
            this.Form.efullname.Text = this.PageParams["efullname"].ToString();
        }

        //确定
        internal void doConfirm(object sender ,EventArgs e)
        {
            IHashObject form = Form.SaveData();
            // A null result from SaveData stops here, so nothing is sent to the service.
            if (form == null)
                return;
            IHashObject para = new HashObject();
            para["etypeid"] = this.PageParams["etypeid"];
            para["commissiontypeid"] = form["typeid"];
            
            // DoOk runs only after the Edit callback fires and the user dismisses the message, so
            // the dialog stays open until both have happened.
            Service.Edit(para, () =>
            {
                MessageBox.Show("修改成功!", () => { this.Form.DoOk(); });
            });
            
        }

       
    }
}
