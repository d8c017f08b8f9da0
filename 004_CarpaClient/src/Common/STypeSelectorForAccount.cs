/*
 * Picker that opens StypeSelectorForAccount.gaml with base info type "0". The owning form's
 * multiChoice page parameter decides three things: which action field RequireData reads, whether a
 * pick fills the edit with joined ids and names, and the value forwarded on each request. After
 * data binding the edit shows the UserInfo branch, and Enter looks up the typed code on the
 * server.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using System.Windows.Controls;
using CarpaClient.Account;
using System.Text;
namespace CarpaClient.Common
{
    public class STypeSelectorForAccount : BaseTypeSelector
    {
        public override IHashObject RequireData()
        {
            // Single choice reads ReturnRowData and multiple choice reads retData; both need
            // action to be a StypeSelectorForAccountAction.
            if (!this.OwningEdit.Form.PageParams.GetValue<bool>("multiChoice", false))
                return (action as StypeSelectorForAccountAction).ReturnRowData;
            else
                return (action as StypeSelectorForAccountAction).retData;
        }

        protected override object DoSelectorSelected(Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            if (this.OwningEdit.Form.PageParams.GetValue<bool>("multiChoice", false))
            {
                action = e.Form.Action;
                var r = RequireData();
                StringBuilder s = new StringBuilder();
                StringBuilder b = new StringBuilder();
                // Keys are joined with "," and values with ";". For {"01":"A","02":"B"}, s becomes
                // "01,02" and b becomes "A;B". The keys go where DoEnterPress passes typeid and
                // the values where it passes fullname.
                foreach (KeyValuePair<string, object> sp in r)
                {
                    s.Append(sp.Key);
                    s.Append(",");
                    b.Append(sp.Value);
                    b.Append(";");
                }
                // Only the trailing separator is removed; the length checks keep an empty result,
                // which gives two empty strings, from failing.
                if (s.Length > 0) s.Remove(s.Length - 1, 1);
                if (b.Length > 0) b.Remove(b.Length - 1, 1);
                SetSelectorEdit(this.OwningEdit, s.ToString(), b.ToString());
                return r;
            }
            return base.DoSelectorSelected(e);    
        }

        protected override void DoAfterDataBind()
        {
            base.DoAfterDataBind();
            
            // This runs after the base binding, so the UserInfo branch id and name replace
            // whatever was bound into the data and display fields.
            OwningEdit.Form.DataController.SetValue(OwningEdit.DataField, UserInfo.StypeID);
            OwningEdit.Form.DataController.SetValue(OwningEdit.DisplayField, UserInfo.SFullName);
            OwningEdit.Value = UserInfo.StypeID;
        }

        public override string RequirePageName()
        {
            return "~/Account/StypeSelectorForAccount.gaml";
        }

        protected override void SetOtherRequestParams(Carpa.Collections.IHashObject Params)
        {
            base.SetOtherRequestParams(Params);
            // Missing page parameters go out as 0, an empty string and false.
            Params["onlySelfVerify"] = this.OwningEdit.Form.PageParams.GetValue<int>("onlySelfVerify", 0);
            Params["appointid"] = this.OwningEdit.Form.PageParams.GetValue<string>("appointid", string.Empty);
            Params["multiChoice"] = this.OwningEdit.Form.PageParams.GetValue<bool>("multiChoice", false);
        }

        protected override void DoEnterPress(Galbenia.Windows.Controls.EnterPressEventArgs e)
        {
            // Empty text does no lookup, and no path of this method changes the event args.
            if (this.OwningEdit.Text == "")
                return;
            IHashObject param = new HashObject();
            param["tname"] = "stype";
            param["usercode"] = this.OwningEdit.Text;
            IHashObject data = new StypeSelectorForAccountServiceProxy().GetBase(param);

            if (data != null && data.Count > 0)
            {
                // A sonnum other than 0 leaves the edit unchanged, so only entries with sonnum 0
                // fill it. A missing sonnum converts to 0, while non-numeric text throws.
                if (System.Convert.ToInt16(data.GetValue<string>("sonnum")) != 0)
                {
                    return;
                }
                SetSelectorEdit(this.OwningEdit, data.GetValue<string>("typeid", ""), data.GetValue<string>("fullname", ""));
            }
        }

        private string ResolveAppointID(string[] appointid)
        {
            if (appointid == null) return string.Empty;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < appointid.Length; i++)
            {
                sb.Append(appointid[i]);
                if (i != appointid.Length - 1)
                {
                    sb.Append(",");
                }
            }
            return sb.ToString();
        }

        protected override string RequireBaseInfoType()
        {
            return "0";
        }
    }
}
