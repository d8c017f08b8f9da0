using System;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Bill type choice of the draft and beginning bill queries (~/Vch/VchBillConfig.gaml): the
    /// server lists the offered types and checks the ones already chosen; on OK the checked types
    /// go back joined with commas in typeid and their names in fullname, which the opener reads.
    /// </summary>
    public class VchBillConfigAction : PageAction<VchBillConfigForm, VchBillConfigServiceProxy>
    {
        public VchBillConfigAction(VchBillConfigForm form) : base(form) { }

        public VchBillConfigAction() { }

        protected override VchBillConfigForm CreateForm()
        {
            return GamlReader.LoadForm<VchBillConfigForm>("Vch/VchBillConfig.gaml");
        }

        /// <summary>
        /// Checks every offered type.
        /// </summary>
        public void doSelAll(object sender, EventArgs e)
        {
            List<object> values = new List<object>();
            foreach (ListItem item in Form.billType.Items) values.Add(item.Value);
            Form.billType.SelectedItems = values.ToArray();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            List<string> types = new List<string>();
            foreach (object value in Form.billType.SelectedItems) types.Add(Convert.ToString(value));
            UIUtils.CheckError(types.Count == 0, "请选择单据类型！");
            Form.typeid.Value = string.Join(",", types.ToArray());
            Form.fullname.Value = Form.billType.Text;
            Form.DoOk();
        }
    }
}
