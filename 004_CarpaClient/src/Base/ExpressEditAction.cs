/*
 * Saves the express company settings entered on the form. It checks that at least one business
 * scope is ticked and that a company is chosen, then joins the ticked scope values into a
 * comma-separated string. A duplicate name is rejected through the service, and otherwise the
 * record is created or updated and the form closes.
 */
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using System;
using Carpa.Collections;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    /// <summary>
    /// 快递公司信息设置弹出修改界面的 Action
    /// </summary>
    public class ExpressEditAction : PageAction<ExpressEditForm, ExpressEditServiceProxy>
    {

        public ExpressEditAction(ExpressEditForm form) : base(form) { }
        public ExpressEditAction() { }

        #region 重写方法

        /// <summary>
        /// 创建视图
        /// </summary>
        /// <returns></returns>
        protected override ExpressEditForm CreateForm()
        {
            return GamlReader.LoadForm<ExpressEditForm>("Base/ExpressEdit.gaml");
        }
        /// <summary>
        /// 覆盖时初始化
        /// </summary>
        public override void Initialize()
        {

            base.Initialize();
        }

        #endregion

        #region 方法

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void SaveData(object sender, EventArgs e)
        {
          
            IHashObject data = this.Form.SaveData().Clone();
            // An empty scope array stops the save here, which also guarantees that the joined
            // string below ends in a comma that can be stripped.
            if (data.GetValue<Array>("managetype").Length < 1)
            {
                MessageBox.Show("请勾选快递业务的经营范围!");
                return;
            }
            var query = data.GetValue<Array>("managetype");
            string sea = "";
            foreach (int s in query)
            {
              // Each element is unboxed as an int; for ticked values 1 and 3 the loop builds
              // "1,3," and the Substring below trims it to "1,3".
              sea=sea+s.ToString()+",";
             }
            sea = sea.Substring(0, sea.Length - 1);
            data["managetype"] = sea;
            IHashObject hash = (IHashObject)base.Form.company.SelectedItem;
            // With no company selected the cast gives null, so saving stops with a prompt.
            if (hash == null)
            {
                MessageBox.Show("请选择快递公司!");
                return;
            }
            // The chosen company's code travels with the record under shippercode.
            data["shippercode"] = hash["code"];
            int i;
            // The duplicate check gets both the name and the id, and the id is empty for a record
            // not yet saved.
            if (base.Service.ExistEqualName(data.GetValue<string>("name", ""),data.GetValue<string>("id", "")))
            {
                MessageBox.Show("已经存在同名信息,无法保存");
                return;
            }
            // An empty id means a new record, so it goes to SaveData; otherwise EditData updates
            // the existing one.
            if (string.IsNullOrEmpty(data.GetValue<string>("id", "")))
            {
                i = base.Service.SaveData(data);
            }
            else
            {
                i = base.Service.EditData(data);
            }
            base.Form.DoOk();
        }
        #endregion

    }
}
