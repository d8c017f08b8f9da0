/*
 * Shows a modal list of voucher types for copying a bill and records the one the user picks.
 * GetdraftVchType sets the category, which also drives the form's Choose control, then runs the
 * dialog and fills its list through DisplayData. DisplayData keeps only the types that
 * CheckdraftVchType accepts for that category. DoConfirm stores the chosen type in Vchtype before
 * closing.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.LendBorrow.Proxy;
using ArrayList = System.Collections.ArrayList;

namespace CarpaClient.Report
{
    //抄单
    public  class CopyBillAction : PageAction<CopyBillForm, CopyBillServiceProxy>
    {
        private string fvchCategory;

        public string FVchCategory
        {
            get
            {
                return fvchCategory;
            }
            set
            {
                // An unchanged value returns early and skips rewriting the Choose control. The
                // control is editable only for category "A".
                if(fvchCategory == value)
                {
                    return;
                }
                fvchCategory = value;
                Form.Choose.Value = value;
                Form.Choose.IsEnabled = fvchCategory == "A";
            }
        }

        public int Vchtype
        {
            get;
            set;
        }

        public override void Initialize()
        {
            base.Initialize();

        }


        public void GetdraftVchType(string fvchCategory)
        {
            FVchCategory = fvchCategory;
            ExecuteModal();
            // DisplayData returns false when the filtered list is empty, and that result is the
            // condition handed to CheckError.
            UIUtils.CheckError(!DisplayData(),"装入单据类型失败！");
        }


        public bool DisplayData()
        {
            HashObject ht = new HashObject();
            ht["mode"] = 1;

            System.Collections.IList adata = this.Service.GetVchtype(ht);
            System.Collections.IList temp = new ArrayList();
            // Each row from the service is reduced to its vchtype and vname. Afterwards, the
            // form's Items count decides the result.
            foreach(IHashObject data in adata)
            {
                if (CheckdraftVchType(FVchCategory, data.GetValue<int>("vchtype")))
                {
                    IHashObject row = new HashObject();
                    row["vchtype"] = data.GetValue<int>("vchtype");
                    row["vname"] = data.GetValue<string>("vname");
                    temp.Add(row);
                }
            }
            Form.VchType.DataSource = temp;
            
            return Form.VchType.Items.Count > 0;

        }


        public bool CheckdraftVchType(string fvchCategory,int avchtype)
        {
            // "A" accepts every type, and "G" accepts only the types VchTypeHelper.CopyVchTypes
            // approves. Any other category, null included, rejects all of them and leaves the list
            // empty.
            if (fvchCategory == "A")
            {
                return true;
            }

            if (fvchCategory == "G" && VchTypeHelper.CopyVchTypes((VchType)avchtype))
            {
                return true;
            }
            return false;


        }



        #region 确认按钮触发的操作

        public void DoConfirm(object sender, EventArgs e)
        {
            // The unboxing cast needs a selected value: a null Value throws here before DoOk runs.
            Vchtype = (int)Form.VchType.Value;
            Form.DoOk();
        }
        #endregion

        public CopyBillAction(CopyBillForm form) : base(form)
        {
        }

        public CopyBillAction()
        {
        }

        protected override CopyBillForm CreateForm()
        {
            return GamlReader.LoadForm<CopyBillForm>("Report/CopyBill.gaml");
        }
    }
}
