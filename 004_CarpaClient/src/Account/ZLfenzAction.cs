/*
 * Collects units in khgrid and day groups in zlfzgrid, then launches a year report. Initialize
 * builds a BCGroupControl over the BranchType radio list and the Branch selector, and sets its
 * defaults according to AppUtils.IsJmOperator. Switching the radio list clears khgrid and changes
 * the sBtype selector's select type. Picks from sBtype are expanded by the service and merged into
 * khgrid, skipping any typeid already present. DoOk saves the day groups, then opens
 * AccountYearRepAction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaServer.Account.Proxy;



namespace CarpaClient.Account
{
    public class ZLfenzAction : PageAction<ZLfenzForm, ZLfenzServiceProxy>
    {
        private XWSelectorEdit Branch;
        private BCGroupControl _BCGroup;     //核算组组件
        /// <summary>
        /// Looked up by the name BranchType and read by rdo_change. Initialize's local variable of
        /// the same name subscribes the separate handler that clears the grid.
        /// </summary>
        private RadioButtonList rdo;

        public override void Initialize()
        {
            base.Initialize();
            // ctypeid and cfullname come from a clone of the saved form data. They only preset the
            // second group control, and only when IsJmOperator is true.
            IHashObject jsonObj = Form.SaveData().Clone();
            string ctypeId = jsonObj.GetValue<string>("ctypeid");
            string cfullname = jsonObj.GetValue<string>("cfullname");
            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            var rdo = Form.FindControl<RadioButtonList>("BranchType");
            rdo.Change += (sender1, e1) =>
            {
                ClearGrid();
            };
            string ptype = Form.sBtype.Name;
            _BCGroup.TCControl_SetClearControls(0, ptype);
            _BCGroup.TCControl_SetClearControls(1, ptype);
            

            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            this.rdo = Form.FindControl("BranchType") as RadioButtonList;
            this.rdo.Change += rdo_change;

            if (!AppUtils.IsJmOperator)
            {
                // Non-Jm operators get the fixed value and text shown here and select type 30.
                // Their Branch query is narrowed by the appended selfhelp=0 condition.
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");

                SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                SelectorUtils.SetSelectorSqlForWhere(Branch, " and selfhelp=0");
            }
            else
            {
                // Jm operators get the radio list locked at index 1 and the second control
                // disabled and preset to ctypeid and cfullname, with select type 32.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, ctypeId);
                _BCGroup.TCControl_SetDefaultText(1, cfullname);
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
            }
        }

        private void rdo_change(object sender, EventArgs e)
        {
            // Index 0 maps to select type 30 and any other index to 32, the same pair Initialize
            // uses for its two operator cases.
            if (this.rdo.SelectedIndex == 0)
            {
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
            }
            else
            {
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
            }
        }

         /// <summary>
         /// 清空往来单位
         /// </summary>
        private void ClearGrid()
        {
            Form.khgrid.DataSource = null;
        }
         internal void DelSingle(Object sender, EventArgs e)
        {
            if (Form.khgrid.RecordCount < 1) return;
            Form.khgrid.DeleteSelectedRow();
           
        }

        internal void DelAll(Object sender, EventArgs e)
        {
            // Both delete handlers do nothing on an empty grid. DelAll empties the grid by
            // dropping its data source rather than deleting rows one by one.
            if (Form.khgrid.RecordCount < 1) return;
            Form.khgrid.DataSource = null;
         
        }


        internal void DoOk(Object sender, EventArgs e)
        {

            // Checks run in order: at least one unit, then an end date with both text and value
            // non-empty. The first failure shows a message and focuses the control concerned.
            if (Form.khgrid.RecordCount < 1)
            {
                MessageBox.Show("请至少选择一个往来单位！");
                Form.sBtype.Focus();
            }
            else if ((Form.enddate.Text == "") || (Form.enddate.Value.ToString() == ""))
            {
                MessageBox.Show("请设置截止日期！");
                Form.enddate.Focus();
            }
            else
            {
                IList data = Form.zlfzgrid.SaveData();
                // The zlfzgrid rows are saved first with the "A" argument. The report opens only
                // when the service returns 0, so a failed save leaves this form open.
                Service.SaveZLFZ(data, "A", (int result) =>
                        {
                            if (result == 0)
                            {
                                IList pubUnit = Form.khgrid.SaveData();
                                PageAction AccountYearReport = new AccountYearRepAction();
                                // The report receives the saved day groups, the khgrid rows, and
                                // the end date and Branch value as strings.
                                AccountYearReport.PageParams.Add("DateTmp", data);
                                AccountYearReport.PageParams.Add("PubUnit", pubUnit);
                                AccountYearReport.PageParams.Add("Enddate", Form.enddate.Value.ToString());
                                AccountYearReport.PageParams.Add("Branchid", Branch.Value.ToString());
                                
                                AccountYearReport.ExecuteMDI();

                                Form.DoOk();
                              
                               
                               
                            }
                        });
            }
 
        }

        internal void OnBtypeChange(Object sender, EventArgs e)
        {
            SelectedBtype();
        }

        internal void OnSelected(Object sender, SelectorSelectedEventArgs e)
        {
            SelectedBtype();
        }
         
        private void SelectedBtype()
        {
            // Each returned row is appended unless khgrid already holds that typeid text. For
            // example, typeids A and B returned against a grid holding B append only A.
            Service.SelectedBtype(Form.sBtype.Value.ToString(), Branch.Value.ToString(), hol =>
            {
                foreach (IHashObject json in hol)
                {

                    if (Form.khgrid.RecordCount > 0)
                    {
                        bool flag = true;
                        foreach (IHashObject sjson in Form.khgrid.SaveData())
                        {
                            if (json["typeid"].ToString() == sjson["typeid"].ToString())
                                flag = false;
                        }
                        if (flag)
                        {
                          
                            Form.khgrid.AppendRowData(json);
                        }


                    }
                    else
                    {
                        
                        Form.khgrid.AppendRowData(json);
                    }

                }
                // The selector is cleared after the merge so the next pick starts from an empty
                // entry.
                Form.sBtype.Text = "";
                Form.sBtype.Value = "";
            });
          
        }

        internal void DayOnChange(Object sender, ColumnChangeEventArgs e)
        {
            // Each range starts where the previous one ended, using nextDay = startDay + day and a
            // title ending at nextDay - 1. For example, days 30, 30 and 60 give 1至30天, 31至60天 and
            // 61至120天.
            int startDay = 1;
            int nextDay = 0;
            for (int i = 0; i < Form.zlfzgrid.RecordCount; i++)
            {
                IHashObject item = Form.zlfzgrid.GetRowData(i);
                if (item["day"] == null)
                {
                    item["day"] = 0;
                    Form.zlfzgrid.ModifyRowData(i, item, true);

                }
                if (item["day"].ToString() != "")
                    startDay = i == 0 ? 1 : nextDay;
                // A value longer than five characters or above 10000 is reset to 0 with a message.
                // That row then covers an empty range, and the next row starts at the same day.
                if ((item["day"].ToString().Length > 5) || (Convert.ToInt32(item["day"]) > 10000))
                {
                    item["day"] = 0;
                    Form.zlfzgrid.ModifyRowData(i, item, true);
                    MessageBox.Show("输入的帐龄分组天数太大，最大天数不能超过10000");
                }
                nextDay = startDay + Convert.ToInt32(item["day"]);
                item["day"] = Convert.ToInt32(Form.zlfzgrid.GetRowData(i)["day"]);
                item["title"] = startDay.ToString() + "至" + (nextDay - 1).ToString() + "天";
                Form.zlfzgrid.ModifyRowData(i, item, true);

            }

        }

        public ZLfenzAction(ZLfenzForm form) : base(form) { }
        public ZLfenzAction() { }
        protected override ZLfenzForm CreateForm()
        {
            return GamlReader.LoadForm<ZLfenzForm>("Account/ZLfenz.gaml");
        }
    }
}
