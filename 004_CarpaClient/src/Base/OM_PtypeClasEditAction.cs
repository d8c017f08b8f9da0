/*
 * Saves a record either as an edit or as a new entry, chosen by the controltype page parameter.
 * Check gathers the form's fields and adds the id from the page parameters, then Edit or Add sends
 * the result to the service. A result of -1 is reported as an error through UIUtils.CheckError,
 * and any other result as success.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using CarpaClient.Common;
using Carpa.Net;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    public class OM_PtypeClasEditAction : PageAction<OM_PtypeClasEditForm, OM_PtypeClasEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doOk(object sender, EventArgs e)
        {
            // Any controltype other than exactly "edit", including a differently cased one, takes
            // the add path.
            if (PageParams.GetValue<string>("controltype").Equals("edit"))
                Edit(Check());
            else
                Add(Check());
        }
        private void Edit(IHashObject obj)
        {
            Service.Edit(obj, result =>
            {
                if (result == -1 )
                    UIUtils.CheckError(true, "已存在编号名称!");
                else
                    MessageBox.Show("保存成功!");
            });
        }
        public void Add(IHashObject obj)
        {
            Service.Save(obj, result =>
            {
                if (result == -1)
                    UIUtils.CheckError(true, "该编号已经存在!");
                else
                {
                    MessageBox.Show("保存成功!");
                    // After a successful add, the form is left ready for the next entry: the code
                    // is advanced from the one just saved and the name is cleared.
                    Form.edUserCode.Text = BaseUtilsClient.AutoNumber(obj.GetValue<string>("usercode"));
                    Form.edFullName.Text = string.Empty;
                }
            });
        }

        public IHashObject Check()
        {
            IHashObject obj = Form.SaveData();
            // A missing id page parameter becomes an empty string.
            obj["id"] = PageParams.GetValue<string>("id", string.Empty);
            return obj;
        }

        public OM_PtypeClasEditAction(OM_PtypeClasEditForm form)
            : base(form)
		{

		}

		public OM_PtypeClasEditAction()
		{
		}

		#region Form Create
		protected override OM_PtypeClasEditForm CreateForm()
		{            
			return GamlReader.LoadForm<OM_PtypeClasEditForm>("Base/OM_PtypeClasEdit.gaml");
		}
		#endregion
    }
}
