/*
 * Edits an approval flow of up to five levels for one voucher type, which Initialize sets to 14.
 * Each level's approvers are held as a comma-separated ID string in the Tag of a level label. DoOk
 * first requires every enabled level from 2 to 5 to have approvers, then asks the service whether
 * documents are awaiting approval, and only when none are does it set FCloseOnSave and call
 * SaveData. SaveData sends the level header with mode "VU"; on a positive result its callback
 * issues one "ID" call and then one "II" call per approver per level, and finally may close the
 * form.
 */
using System;
using System.IO.IsolatedStorage;
using System.Windows.Controls;
using System.Windows.Browser;
using System.Windows.Threading;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using MessageBox=Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.BillCodeSet
{
    public class BusinessFlowAction : PageAction<BusinessFlowForm, CarpaServer.BillCodeSet.Proxy.BusinessFlowServiceProxy>
    {

        /// <summary>
        /// Voucher type number sent with every service call; SaveData does nothing and returns
        /// false when it is zero or less.
        /// </summary>
        public  int FVchTypeNo = 0;
        public  string FVchName = "";
        /// <summary>
        /// Number of levels SaveData walks, from 1 to this value; any level above 4 reads level 5's
        /// Tag.
        /// </summary>
        public  int FiLevelLen = 0;
        public  string FsEmploy = "";
        public  string FsEmployID = "";
        public  bool Modifed = false;
        public string szHaveEmployID = "";
        /// <summary>
        /// Starts false and is set only by DoOk; while it is false, a successful SaveData leaves
        /// the form open.
        /// </summary>
        private bool FCloseOnSave = false;


        public override void Initialize()
        {
            base.Initialize();
            FVchTypeNo = 14;
            szHaveEmployID = "";
        }

        internal void SelectBill(object sender, EventArgs e)
        {
           
        }

        internal void CheckLevel(object sender, EventArgs e)
        {
          
        }

        internal void DoOk(object sender, EventArgs e)
        {

            // Holds the first enabled level without approvers. For example, if level 3 is enabled
            // with an empty Tag, rtn is 3 and the message names level 3.
            int rtn = JudgeEmployIDBlank();
            if (rtn != 0)
            {
                MessageBox.Show("审核级数上第【" + rtn.ToString() + "】未选定审核人！");
                return;
            }
            else
            {
                // This check runs asynchronously; the save starts from its callback only when no
                // documents are awaiting approval.
                Service.IfNotChecked(FVchTypeNo.ToString(), delegate(bool result) {
                    // True means pending documents exist, so nothing is saved and the form stays
                    // open.
                    if(result)
                    {
                        MessageBox.Show("对不起,当前有待审核的单据,需将待审核单据审核通过后,再修改审核级数！", delegate()
                        {
                        });
                    }
                    else
                    {
                        FCloseOnSave = true;
                        SaveData();
                    }
                });
            }
        }

        /// <summary>
        /// Checks levels 2 to 5 in order and returns the first enabled one whose Tag string is
        /// empty, or 0 when every enabled level has approvers; level 1 is never checked.
        /// </summary>
        public int JudgeEmployIDBlank()
        {
            if (Form.lblmmoLevel2.IsEnabled)
                 if (Form.lblmmoLevel2.Tag.ToString() == "")
                    return 2;
            if (Form.lblmmoLevel3.IsEnabled)
                if (Form.lblmmoLevel3.Tag.ToString() == "")
                    return 3;
            if (Form.lblmmoLevel4.IsEnabled)
                if (Form.lblmmoLevel4.Tag.ToString() == "")
                    return 4;
            if (Form.lblmmoLevel5.IsEnabled)
                if (Form.lblmmoLevel5.Tag.ToString() == "")
                    return 5;
            
            return 0;
        }

        public bool SaveData()
        {
            int lReturn = 0;
            if (FVchTypeNo <= 0)
                return false;

            Service.SetFlowLevelInfo(FVchTypeNo, FiLevelLen,
                         Form.lblmmoLevel1.Tag.ToString(), Form.lblmmoLevel2.Tag.ToString(),
                         Form.lblmmoLevel3.Tag.ToString(), Form.lblmmoLevel4.Tag.ToString(),
                         Form.lblmmoLevel5.Tag.ToString(),
                         "E", "VU", delegate(int result)
                {
                    lReturn = result;
                    if (result > 0)
                    {
                        // Sent once after each successful header save, with level 0 and mode "ID",
                        // before any per-approver rows.
                        SaveData(FVchTypeNo, 0, "", "", "", "", "", "", "ID");
                        for (int i = 1; i <= FiLevelLen; i++)
                        {
                            string s1 = "";
                            string s2 = "";
                            if (i == 1) s1 = Form.lblmmoLevel1.Tag.ToString();
                            else if (i == 2) s1 = Form.lblmmoLevel2.Tag.ToString();
                            else if (i == 3) s1 = Form.lblmmoLevel3.Tag.ToString();
                            else if (i == 4) s1 = Form.lblmmoLevel4.Tag.ToString();
                            else s1 = Form.lblmmoLevel5.Tag.ToString();

                            // A level with a blank approver string produces no service call.
                            if (s1.Trim() == "")
                            {
                                continue;
                            }

                            // Peels off one ID per pass. For example, "A,B,C" sends A and then B
                            // inside the loop, and C is sent after it; blank pieces between commas
                            // are skipped.
                            while (s1.IndexOf(",")>0)
                            {
                                s2 = s1.Substring(0, s1.IndexOf(","));
                                s1 = s1.Substring(s1.IndexOf(",") + 1);
                                if (s2.Trim() != "")
                                    SaveData(FVchTypeNo, i, "", "", "", "", "", s2, "II");
                            }
                            if (s1.Trim() != "")
                                SaveData(FVchTypeNo, i, "", "", "", "", "", s1, "II");
                        }
                        // The form closes only after a positive header result, once the follow-up
                        // calls have been issued; it does not wait for their replies.
                        if (FCloseOnSave)
                            this.Form.Close();
                    }
                });
            Modifed = false;
            if(lReturn>0)
            return true;
            else return false;
        }

        /// <summary>
        /// Fires a single SetFlowLevelInfo call with an empty callback, so its result is neither
        /// awaited nor checked.
        /// </summary>
        public void SaveData(int VchRec,int Inputn,string inputName1,string inputName2,string inputName3,
            string inputName4,string inputName5,string EtypeID,string sMode)
        {
             Service.SetFlowLevelInfo(VchRec,Inputn,inputName1,inputName2,inputName3,inputName4,
                                                                inputName5,EtypeID,sMode,delegate(int result){
                                              
                                          });
        }


        //构造函数
        public BusinessFlowAction(BusinessFlowForm form)
            : base(form)
        {

        }
        public BusinessFlowAction()
        {

        }


        protected override BusinessFlowForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BusinessFlowForm>("BillCodeSet/BusinessFlow.gaml");
        }
    }

}
