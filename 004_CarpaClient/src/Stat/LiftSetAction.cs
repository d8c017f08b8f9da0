using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stat.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Stat
{
    /// <summary>
    /// Commission formula editor (Stat/LiftSet.gaml, opened by the formula list with PageParams id,
    /// "0" for a new one). The buttons build the formula text (sub) and, beside it, the token form
    /// the server's Save checks (hiddenSub: 计算字段 for a field, (计算常量) for a constant, the
    /// operator as shown); check sends it with flag 0, confirm saves it with flag 1.
    /// </summary>
    public class LiftSetAction : PageAction<LiftSetForm, LiftSetServiceProxy>
    {
        public void doAddCol(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Form.col.SelectedText)) return;
            Append(Form.col.SelectedText, "计算字段");
        }

        public void doAddOper(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Form.oper.SelectedText)) return;
            Append(Form.oper.SelectedText, Form.oper.SelectedText);
        }

        public void doAddConst(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Form.setConst.Text)) return;
            Append(Form.setConst.Text, "(计算常量)");
        }

        private void Append(string text, string token)
        {
            Form.sub.Text += text;
            Form.hiddenSub.Value = Convert.ToString(Form.hiddenSub.Value) + token;
        }

        public void doClear(object sender, EventArgs e)
        {
            Form.sub.Text = string.Empty;
            Form.hiddenSub.Value = string.Empty;
        }

        public void doCheck(object sender, EventArgs e)
        {
            Save("0");
        }

        public void doConfirm(object sender, EventArgs e)
        {
            Save("1");
        }

        private void Save(string flag)
        {
            IHashObject obj = Form.SaveData();
            IHashObject loaded = ServerContext["obj"] as IHashObject;
            obj["comment"] = loaded == null ? string.Empty : loaded.GetValue<string>("comment", string.Empty);
            obj["flag"] = flag;
            Service.Save(obj, delegate(IHashObject result)
            {
                MessageBox.Show(result.GetValue<string>("msg", string.Empty));
                if (flag == "1" && result.GetValue<int>("re") == 0)
                {
                    Form.DoOk();
                }
            });
        }

        public LiftSetAction(LiftSetForm form) : base(form) { }

        public LiftSetAction() { }

        protected override LiftSetForm CreateForm()
        {
            return GamlReader.LoadForm<LiftSetForm>("Stat/LiftSet.gaml");
        }
    }
}
