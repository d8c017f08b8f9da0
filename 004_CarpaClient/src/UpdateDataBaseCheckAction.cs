/*
 * Checks a system administrator account for a database in a dialog loaded from
 * UpdateDataBaseCheck.gaml. DoOK saves the form fields and adds "database" from PageParams. It
 * calls CheckError on an empty name, then sends the data to the service's Check. The callback
 * passes result == 0 to CheckError and then calls Form.DoOk.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;

namespace CarpaClient
{
    public class UpdateDataBaseCheckAction : PageAction<UpdateDataBaseCheckForm, UpdateDataBaseCheckServiceProxy>
    {
        /// <summary>
        /// Replaced by the saved form data on each DoOK call, and publicly readable.
        /// </summary>
        public IHashObject data = new HashObject();

        public UpdateDataBaseCheckAction(UpdateDataBaseCheckForm form)
            : base(form)
        {
        }
        public UpdateDataBaseCheckAction()
        {
            
        }
        public override void Initialize()
        {
            base.Initialize();
        }

        protected override UpdateDataBaseCheckForm CreateForm()
        {
            return GamlReader.LoadForm<UpdateDataBaseCheckForm>("UpdateDataBaseCheck.gaml");
        }

        internal void DoOK(object sender, EventArgs e)
        {
            data = Form.SaveData();
            data["database"] = PageParams.GetValue<string>("database");
            UIUtils.CheckError(string.IsNullOrEmpty(data.GetValue("name", string.Empty)), "请输入正确的系统管理员账号！");
            Service.Check(data,result => { UIUtils.CheckError(result == 0, "系统管理员账号或密码错误!"); Form.DoOk(); });
        }
    }
}
