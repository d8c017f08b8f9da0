/*
 * Builds a settings page whose selector fields are partly created at run time from server data,
 * then packs every chosen value into the public data object. Initialize reads "list" from the
 * server context and adds one required selector per item to Form.vpanel, naming them typeid1,
 * typeid2 and so on through the shared count field. doOk relies on that numbering: it looks the
 * selectors up again by the same names from 1 to count, checks the four fixed fields and each
 * dynamic one, and writes "code,value" strings before calling Form.DoOk. Initialize must therefore
 * run before doOk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Service
{
    /// <summary>
    /// 会计辅助类设置界面
    /// </summary>
    public class AccountingAssistSetDefaultAction : PageAction<AccountingAssistSetDefaultForm, CarpaServer.Service.Proxy.AccountingAssistSetDefaultServiceProxy>
    {
        #region 控件事件

        #region 初始化
        /// <summary>
        /// Filled only by doOk, with keys a_stypeid, a_etypeid, a_dtypeid, a_btypeid and a_typeid1
        /// up to a_typeid{count}.
        /// </summary>
        public Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject();
        /// <summary>
        /// Running number of dynamic selectors added; it also serves as the name suffix that doOk
        /// loops over.
        /// </summary>
        private int count = 0;
        public override void Initialize()
        {
            base.Initialize();
            IList list = ServerContext["list"] as IList;
            // A missing or empty list adds no selectors, so count stays 0 and the loop in doOk
            // does nothing.
            if (list == null || list.Count < 1) return;
            HPanel panel;
            XWSelectorEdit typeid;
            foreach (IHashObject item in list)
            {
                count++;
                panel = new HPanel();
                panel.Height = 30;
                typeid = new XWSelectorEdit();
                typeid.AutoFocusNext = true;
                // Name uses the running counter so doOk can find the control, while DataField and
                // DisplayField use ascids; e.g. the third item with ascids "7" is named typeid3
                // but binds to typeid7.
                typeid.Name = "typeid" + count.ToString();
                typeid.Label = item.GetValue<string>("fullname");
                typeid.DataField = "typeid" + item.GetValue<string>("ascids");
                typeid.DisplayField = "fullname" + item.GetValue<string>("ascids");
                typeid.TypeName = "assistcheckitemsdetail";
                typeid.Params = "type=1";
                typeid.Required = true;
                typeid.LabelAlignLength = 4;
                typeid.Width = 200;
                // ascids is kept in Tag so doOk can prefix the chosen value with it.
                typeid.Tag = item.GetValue<string>("ascids");
                panel.Items.Add(typeid);
                Form.vpanel.Items.Add(panel);
            }
        }
        #endregion

        #region 确定
        internal void doOk(object sender, EventArgs e)
        {
            // Each check is passed true when the field's value text is empty, together with the
            // message to show.
            UIUtils.CheckError(Form.Stype.Value.ToString() == "", "分支机构不能为空！");
            UIUtils.CheckError(Form.Department.Value.ToString() == "", "部门不能为空！");
            UIUtils.CheckError(Form.Employee.Value.ToString() == "", "职员不能为空！");
            UIUtils.CheckError(Form.Btype.Value.ToString() == "", "往来单位不能为空！");
            // The fixed prefixes mark the kind: 1 branch, 2 employee, 3 department, 4 business
            // unit, which is not the order of the checks above.
            data["a_stypeid"] = "1," + Form.Stype.Value;
            data["a_etypeid"] = "2," + Form.Employee.Value;
            data["a_dtypeid"] = "3," + Form.Department.Value;
            data["a_btypeid"] = "4," + Form.Btype.Value;
            XWSelectorEdit control;
            for (int i = 1; i <= count; ++i)
            {
                control = Form.FindControl<XWSelectorEdit>("typeid" + i.ToString());
                UIUtils.CheckError(control.Value.ToString() == "", control.Label + "不能为空！");
                // e.g. selector typeid3 with Tag "7" and value "12" stores "7,12" under a_typeid3.
                data["a_typeid" + i.ToString()] = control.Tag.ToString() + "," + control.Value;
            }
            Form.DoOk();
        }
        #endregion
        #endregion
        #region  扩展
        /// <summary>
        /// 会计辅助类设置1
        /// </summary>
        /// <param name="form"></param>
        public AccountingAssistSetDefaultAction(AccountingAssistSetDefaultForm form)
            : base(form)
        {

        }
        /// <summary>
        /// 会计辅助类设置2
        /// </summary>
        public AccountingAssistSetDefaultAction()
        {

        }
        protected override AccountingAssistSetDefaultForm CreateForm()
        {
            return GamlReader.LoadForm<AccountingAssistSetDefaultForm>("Service/AccountingAssistSetDefault.gaml");
        }
        #endregion
    }
}
