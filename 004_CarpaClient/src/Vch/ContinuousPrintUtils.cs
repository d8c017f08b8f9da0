/*
 * Works out which bill types may be continuously printed, prompts for an unlock password once a
 * bill has gone over its print count, and then opens the continuous-print page for a
 * comma-separated list of bill ids. OpenMessage leads to ShowModal only when the password matches.
 * ShowModal's OK handler, Form_Ok, refreshes the pager of the grid given to the constructor. The
 * type passed to the constructor is forwarded to every page opened.
 */
using System;
using System.Windows;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Plug;


namespace CarpaClient.Vch
{
    public class ContinuousPrintUtils
    {
        /// <summary>
        /// Grid whose current page is refreshed after a print page's OK; may be null, in which case
        /// nothing is refreshed.
        /// </summary>
        private XWGrid grid = null;
        private string type = "";
        private string billtype = "";
        public ContinuousPrintUtils(XWGrid grid, string type)
        {
            this.grid = grid;
            this.type = type;
        }

        public static bool IsCanNotPrint(string billtype)
        {
            // The list starts and ends with a comma and the search is wrapped in commas, so only
            // whole codes match: "1" is not found inside ",11,".
            string types = ",215,11,17,45,139,34,6,126,";
            if (!SysData.CombinAtionProduct)
                types += "305,";
            // Returns true when the type is absent from the list. "17" returns false, and "305"
            // also returns false when CombinAtionProduct is off.
            return types.IndexOf(string.Format(",{0},", billtype)) == -1;
        }

        public void OpenMessage(string printPassword, string errormsg, string billtype, string billnumberids)
        {
            var action = ObjectFactory.Create<CarpaClient.Common.MessagePromptPassWordAction>(typeof(CarpaClient.Common.MessagePromptPassWordAction));
            action.Form.Title = "有单据超过打印次数，请输入解锁密码！";
            action.ExecuteModal();
            action.Form.Ok += (sender_, e_) =>
            {
                string censorryCode = Convert.ToString(action.Form.PassWordEdit.Value);

                // Both sides are trimmed, so spaces around the entered password are ignored.
                if (censorryCode.Trim() == printPassword.Trim())
                {
                    action.Form.Close();
                    ShowModal(billtype, billnumberids);
                }
                else
                {
                    if (UIUtils.Confirm("密码错误，请重试？\n"))
                    {
                        // Each retry opens a fresh prompt through a recursive call with the same
                        // arguments.
                        OpenMessage(printPassword, errormsg, billtype, billnumberids);
                    }
                    else
                    {
                        action.Form.Close();
                    }
                }
            };
            action.Form.Cancel += (sender_, e_) =>
            {
                action.Form.Close();
                // Cancelling raises the caller's error message through CheckError with a true
                // condition.
                UIUtils.CheckError(true, errormsg);
            };
        }
        
        public void ShowModal(string billtype,string billnumberids)
        {
            PageAction action = null;
            // Bill type "17" gets its own print action; every other type uses the general one.
            if (billtype == "17")
                action = ObjectFactory.Create<PageAction>(typeof(AllotBillContinuousPrintAction));
            else
                action = ObjectFactory.Create<PageAction>(typeof(ContinuousBillPrintAction));
            // The same id list goes in under both parameter names.
            action.PageParams["printbillnumberids"] = billnumberids;
            action.PageParams["billnumberids"] = billnumberids;
            action.PageParams["type"] = type;
            action.PageParams["billtype"] = billtype;

            action.ExecuteModal();
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(Form_Ok);
        }

        private void Form_Ok(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (grid == null) return;
            this.grid.Pager.RefreshPage();
        }
    }
}
