/*
 * Lets an authorised user choose which price fields each employee may use. Selecting an employee
 * loads that employee's price rows from the service. Toggling one row, or all rows, writes each
 * new state back and redraws the row in place. Every edit path refuses employee "00000" and checks
 * edit permission 729 first. A separate checkbox switches system setting 92 and is enabled only
 * when the logged-in user ID is "00000".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using CarpaServer.Other.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using SelneFen.Common;
using CarpaServer.Common.Proxy;
using SelneFen;
using CarpaClient.Other;
using CarpaClient.Common;
namespace SelneFen.Other
{
    public class UserPriceLimitAction : PageAction<UserPriceLimitForm, UserPriceLimitServiceProxy>
    {
        /// <summary>
        /// Stays unset until the first price load finishes. SetRowState sends it as the employee
        /// whose rights change.
        /// </summary>
        string curEtypeid;

        public UserPriceLimitAction(UserPriceLimitForm form)
            : base(form)
        {
        }

        public UserPriceLimitAction()
        {
        }

        protected override UserPriceLimitForm CreateForm()
        {
            return GamlReader.LoadForm<UserPriceLimitForm>("Other/UserPriceLimit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.Title = "价格字段分配";

            Form.chkStart.IsEnabled = CarpaClient.UserInfo.UserID == "00000";
            Form.chkStart.IsChecked = CarpaClient.SysCon.GetSysCon(92);
            // Loads price rows for whichever employee row is already selected, if there is one.
            ChangeUser();
            
            Form.GridPrice.RowDoubleClick += new EventHandler(DoRowDoubleClick);
            
            BusinessComm.WriteLog(Form.Title, "查看", "", 0);
        }

        internal void DoSelectChange(object sender, EventArgs e)
        {
            ChangeUser(Form.GridPrice.SelectedRowIndex);
        }

        /// <summary>
        /// The default index 0 selects the first price row after a load. The employee ID is
        /// captured before the asynchronous call and assigned only in its callback. That way
        /// curEtypeid changes only once the grid really holds that employee's rows.
        /// </summary>
        void ChangeUser(int rowindex = 0)
        {
            IHashObject rows = Form.GridEmploye.SelectedRowData;
            if (rows == null || rows.Count == 0)
            {
                return;
            }
            Form.UserName.Text = rows.GetValue<string>("efullname");
            string selEtypeid = rows.GetValue<string>("etypeid");
            Service.LoadBrGridDataPrice(selEtypeid, delegate(IList list)
            {
                curEtypeid = selEtypeid;
                Form.GridPrice.DataSource = list;
                Form.GridPrice.SelectedRowIndex = rowindex;
            });
        }
        internal void DoChange(object sender, EventArgs e)
        {
            if (!LimitUtils.Limit(729, OperatorLimit.Edit, 1))
            {
                return;
            }
            CarpaClient.SysCon.SetSysCon(92, Form.chkStart.IsChecked);
        }

        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            // Only a double-click in the state-name column toggles the row; other columns do
            // nothing.
            if (Form.GridPrice.FocusedColumn.DataField == "rstatename")
            {
                DoSelectClick(sender, e);
            }
        }
        internal void DoSelectClick(object sender, EventArgs e)
        {
            UIUtils.CheckError(curEtypeid == "00000", "不能修改超级用户权限");
            if (!LimitUtils.Limit(729, OperatorLimit.Edit, 1))
            {
                return;
            }
            if (Form.GridPrice.SelectedRowIndex == -1)
            {
                return;
            }
            IHashObject data = Form.GridPrice.SelectedRowData;
            // SetRowState reads this key to know which grid row to redraw.
            data["__rowIndex"] = Form.GridPrice.SelectedRowIndex;

            int state = data.GetValue<int>("rstate");
            // States 0 and 1 both switch on to 2. Any other value, such as 2, switches off to 0.
            if (state == 0 || state == 1)
            {
                state = 2;
            }
            else
            {
                state = 0;
            }
            SetRowState(data, state);
        }

        internal void DoSelectAllClick(object sender, EventArgs e)
        {
          
            SelectAll(2);
        }

        internal void DoClearClick(object sender, EventArgs e)
        {
            SelectAll(0);
        }

        void SelectAll(int flag)
        {
            UIUtils.CheckError(curEtypeid == "00000", "不能修改超级用户权限");
            if (!LimitUtils.Limit(729, OperatorLimit.Edit, 1))
            {
                return;
            }
            // Indexes follow list order, so they match grid rows. Only rows not already at flag
            // are written. For example, flag 2 over states [0,2,1] sends two requests, for rows 0
            // and 2.
            IList list = Form.GridPrice.SaveData();
            int rowIndex = 0;
            foreach (IHashObject data in list)
            {
                data["__rowIndex"] = rowIndex++;
                if (data.GetValue<int>("rstate") != flag)
                {
                    SetRowState(data, flag);
                }
            }
        }

        void SetRowState(IHashObject data, int state)
        {
            IHashObject wrdata = new HashObject();
            wrdata["etypeid"] = curEtypeid;
            wrdata["typeid"] = data.GetValue<string>("prtypeid");
            wrdata["state"] = state;

            // The service call happens before the local row changes. The star mark is set only for
            // states 0 and 2, so any other state keeps its previous mark.
            Service.SetBaseRightPrice(wrdata);

            data["rstate"] = state;
            if (state == 0)
            {
                data["rstatename"] = "";
            }
            if (state == 2)
            {
                data["rstatename"] = "★";
            }

            Form.GridPrice.ModifyRowData(data.GetValue<int>("__rowIndex"), data, true);
        }

        internal void DoClose(object sender, EventArgs e)
        {
            Form.Close();
        }

        internal void DoHelp(object sender, EventArgs e)
        {
            CarpaClient.HelpOcx ho = new CarpaClient.HelpOcx();
            ho.UseHelpChm("价格字段分配");
        }
    }
}
