/*
 * Checks the bill head settings entered on the form before handing acceptance to the form. DoOk
 * looks up the required selectors for the current Mode and stops at the first empty one, showing
 * its label and focusing it. SetBtypeNewTag applies only in Mode 8, where it rewrites the sBtype
 * selector's Tag string according to the chosen branch. CreateForm loads the layout from
 * BillCenter/SetBillHeadInfo.gaml.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.vch;
using CarpaClient.Selector;
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;

namespace CarpaClient.BillCenter
{
    public class SetBillHeadInfoAction : PageAction<SetBillHeadInfoForm, CarpaServer.BillCenter.Proxy.SetBillHeadInfoServiceProxy>
    {
        #region Events
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        internal void DoOk(object sender, EventArgs e)
        {
            IHashObject data=Form.SaveData().Clone();
            // The Mode value is wrapped in commas before the lookup so only whole codes match.
            // Mode "7" gives ",7,", which is found in ",7,8,", while "78" gives ",78,", which is
            // not.
            if (",7,8,".Contains("," + data["Mode"].ToString() + ","))
            {
                // Modes 7 and 8 need ctypeid, ktypeid and btypeid, and Mode 7 alone also needs
                // ctypeid3. Each failed check shows the control's label, focuses it and returns,
                // so only the first missing field is reported.
                if (data["ctypeid"].ToString() == "")
                {
                    MessageBox.Show("请选择“"+ Form.Branch.Label+"”！");
                    Form.Branch.Focus();
                    return;
                }
                if (data["ktypeid"].ToString() == "")
                {
                    MessageBox.Show("请选择“" + Form.sKtype.Label + "”！");
                    Form.sKtype.Focus();
                    return;
                }
                if (data["btypeid"].ToString() == "")
                {
                    MessageBox.Show("请选择“" + Form.sBtype.Label + "”！");
                    Form.sBtype.Focus();
                    return;
                }
                if (data["Mode"].ToString() == "7" && data["ctypeid3"].ToString() == "")
                {
                    MessageBox.Show("请选择“" + Form.Branch3.Label + "”！");
                    Form.Branch3.Focus();
                    return;
                }

            }
            else if (",211,221,223,".Contains("," + data["Mode"].ToString() + ","))
            {
                // For modes 211, 221 and 223, the ctypeid2/ktypeid2 pair is reported against
                // Branch and sKtype. The ctypeid/ktypeid pair is reported against Branch2 and
                // sKtype2.
                if (data["ctypeid2"].ToString() == "")
                {
                    MessageBox.Show("请选择“" + Form.Branch.Label + "”！");
                    Form.Branch.Focus();
                    return;
                }
                if (data["ktypeid2"].ToString() == "")
                {
                    MessageBox.Show("请选择“" + Form.sKtype.Label + "”！");
                    Form.sKtype.Focus();
                    return;
                }
                if (data["ctypeid"].ToString() == "")
                {
                    MessageBox.Show("请选择“" + Form.Branch2.Label + "”！");
                    Form.Branch2.Focus();
                    return;
                }
                if (data["ktypeid"].ToString() == "")
                {
                    MessageBox.Show("请选择“" + Form.sKtype2.Label + "”！");
                    Form.sKtype2.Focus();
                    return;
                }
                // The two branch ids must differ, and an equal pair is reported on Branch2. Any
                // Mode outside both lists skips straight to the employee check below.
                if (data["ctypeid"].ToString() == data["ctypeid2"].ToString())
                {
                    MessageBox.Show("“" + Form.Branch2.Label + "”不能与“" + Form.Branch.Label  + "”相同！");
                    Form.Branch2.Focus();
                    return;
                }
            }
            // The employee is required for every Mode.
            if (data["etypeid"].ToString() == "")
            {
                MessageBox.Show("请选择“" + Form.Employee.Label + "”！");
                Form.Employee.Focus();
                return;
            }

            // Reached only after every check for the current Mode has passed.
            Form.DoOk();
        }
        /// <summary>
        /// 采购退换时，根据分支机构设置往来单位的选择类型
        /// </summary>
        internal void SetBtypeNewTag(object sender, EventArgs e)
        {
            if (PageParams["Mode"].ToString() == "8")//采购退换时
            {//往来单位
                // Substring needs the branch value to have at least five characters. A value
                // starting with 00001 gives SELECTTYPE=2, and any other prefix gives
                // SELECTTYPE=32; the rest of the Tag stays the same. In other modes the Tag is
                // left untouched.
                if (Form.Branch.Value.ToString().Substring(0, 5) == "00001")
                {
                    Form.sBtype.Tag = "SELECTTYPE=2|ISQUICKQUERY=1|PARENTCONTROL=Branch|ISMUSTPARENT=1";
                }
                else
                {
                    Form.sBtype.Tag = "SELECTTYPE=32|ISQUICKQUERY=1|PARENTCONTROL=Branch|ISMUSTPARENT=1";
                }
            }
        }
        #region 方法
        public SetBillHeadInfoAction(SetBillHeadInfoForm form) : base(form) { }
        public SetBillHeadInfoAction() : base() { }
        #endregion

        protected override SetBillHeadInfoForm CreateForm()
        {
            return GamlReader.LoadForm<SetBillHeadInfoForm>("BillCenter/SetBillHeadInfo.gaml");
        }
    }
}
