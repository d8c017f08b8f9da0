using System;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Base
{
    /// <summary>
    /// Edits one 货位 (PGoodsDepositoryEditService), opened by PGoodsDepositoryAction with flag
    /// ("add", "copy", "mod") and the row as selectData. The warehouse's branch fills Stype; a
    /// cargo space that already holds stock (StockModify) keeps its warehouse. OK checks the code
    /// and name (CheckExists) and saves them (SaveData, "ADD" or "UPDATE").
    /// </summary>
    public class PGoodsDepositoryEditAction : PageAction<PGoodsDepositoryEditForm, PGoodsDepositoryEditServiceProxy>
    {
        public PGoodsDepositoryEditAction(PGoodsDepositoryEditForm form)
            : base(form)
        {
        }

        public PGoodsDepositoryEditAction()
        {
        }

        protected override PGoodsDepositoryEditForm CreateForm()
        {
            return GamlReader.LoadForm<PGoodsDepositoryEditForm>("Base/PGoodsDepositoryEdit.gaml");
        }

        private bool IsModify
        {
            get { return PageParams.GetValue<string>("flag", string.Empty) == "mod"; }
        }

        public override void Initialize()
        {
            base.Initialize();
            IHashObject row = PageParams.GetValue<IHashObject>("selectData", null);
            if (row != null)
            {
                Form.UserCode.Text = row.GetValue<string>("usercode", string.Empty);
                Form.FullName.Text = row.GetValue<string>("fullname", string.Empty);
                Form.comment.Text = row.GetValue<string>("comment", string.Empty);
                Form.ktypeId.Value = row.GetValue<string>("ktypeid", string.Empty);
                Form.ktypeId.Text = row.GetValue<string>("kfullname", string.Empty);
                SetStype(row.GetValue<string>("ktypeid", string.Empty));
            }
            Form.ktypeId.IsEnabled = !ServerContext.GetValue<bool>("StockModify", false);
        }

        /// <summary>
        /// Shows the branch of warehouse ktypeid.
        /// </summary>
        private void SetStype(string ktypeid)
        {
            if (string.IsNullOrEmpty(ktypeid)) return;
            Service.GetSTypeByStypeID(ktypeid, delegate(IHashObject stype)
            {
                Form.Stype.Text = stype == null ? string.Empty : stype.GetValue<string>("fullname", string.Empty);
            });
        }

        internal void doChange(object sender, SelectorSelectedEventArgs e)
        {
            SetStype(Convert.ToString(Form.ktypeId.Value));
        }

        internal void doOk(object sender, EventArgs e)
        {
            IHashObject data = new HashObject();
            IHashObject row = PageParams.GetValue<IHashObject>("selectData", null);
            data["cargoid"] = IsModify && row != null ? row.GetValue<string>("cargoid", string.Empty) : string.Empty;
            data["usercode"] = Form.UserCode.Text;
            data["fullname"] = Form.FullName.Text;
            data["ktypeid"] = Convert.ToString(Form.ktypeId.Value);
            data["comment"] = Form.comment.Text;
            Service.CheckExists(data, delegate(int exists)
            {
                if (exists != 0) return;
                Service.SaveData(data, IsModify ? "UPDATE" : "ADD", delegate { Form.DoOk(); });
            });
        }
    }
}
