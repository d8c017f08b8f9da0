/*
 * Validates and saves a courier company record from an add or edit form. Initialize sets the title
 * and enables OK according to the ntype page parameter and the add or modify permission. SaveData
 * converts the form's selections into strings and checks the service for a duplicate name. It then
 * calls SaveData for a record without an id and EditData otherwise, closing the form when the call
 * succeeds.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Expressage.Proxy;

namespace CarpaClient.Expressage
{
    public class ExpressCompanyEditAction : PageAction<ExpressCompanyEditForm, ExpressCompanyEditServiceProxy>
    {

        /// <summary>
        /// 处理页面初始化逻辑
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Form.Title = PageParams.GetValue<string>("ntype", "") == "add" ? "基本信息  ●  快递公司-新增" : "基本信息  ●  快递公司-编辑";
            // OK stays disabled for any ntype other than add or mod, and also for either of those
            // without its matching permission.
            this.Form.btnOk.IsEnabled = (Limit.LIMIT_EXPRESS_MANAGE_ADD && PageParams.GetValue<string>("ntype", "") == "add") || (Limit.LIMIT_EXPRESS_MANAGE_MOD && PageParams.GetValue<string>("ntype", "") == "mod");
        }

        internal void SaveData(object sender, EventArgs e)
        {
            // Works on a clone of the form data. The selected managetype values are joined with
            // commas, so [1, 3] becomes "1,3", and an empty selection stops the save with a
            // prompt.
            IHashObject data = this.Form.SaveData().Clone();
            if (data.GetValue<Array>("managetype").Length < 1)
            {
                MessageBox.Show("快递业务的经营范围至少选一项！");
                return;
            }
            else
            {
                Array array = data.GetValue<Array>("managetype");
                string str="";
                foreach (int i in array)
	            {
                    str += i.ToString() + ",";			 
	            }
                 str=str.Substring (0,str.Length-1);
                 data["managetype"] = str;
                 // The selected courier company's code is saved as shippercode; with none selected
                 // saving stops with a prompt.
                 IHashObject company = (IHashObject)this.Form.company.SelectedItem;
                 if (company == null)
                 {
                     MessageBox.Show("请选择快递公司!");
                     return;
                 }
                 data["shippercode"] = company["code"];
            }
            // The duplicate check passes the record id as well as the name; a match stops the save
            // with a message.
            if (this.Service.ExistEqualName(data.GetValue<string>("name", ""), data.GetValue<string>("id", "")))
            {
                MessageBox.Show("已经存在同名信息,无法保存");
                return;
            }
            int succ = 0;
            if (String.IsNullOrEmpty(data.GetValue<string>("id", "")))
            {
                succ = this.Service.SaveData(data);
                
            }
            else
            {
                succ = this.Service.EditData(data);
            }
            // Only a return value of 1 shows the confirmation and then closes the form through
            // DoOk; any other value leaves the form open with no message.
            if (succ == 1)
            {
                MessageBox.Show("【系统提示】\n\n信息保存成功！", () => { this.Form.DoOk(); });
            }
        }


        #region 构造

        public ExpressCompanyEditAction(ExpressCompanyEditForm form)
            : base(form)
        { }

        public ExpressCompanyEditAction()
            : base() { }

        protected override ExpressCompanyEditForm CreateForm()
        {
            return GamlReader.LoadForm<ExpressCompanyEditForm>("Expressage/ExpressCompanyEdit.gaml");
        }
        #endregion
    }
}
