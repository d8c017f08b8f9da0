/*
 * Drives an operator-picking grid whose choices are kept as comma-separated etypeid lists in two
 * form fields, special and auditor; the singleSelect field decides which list a row's checkbox
 * edits. After the grid loads, doAfter reads those lists and checks or locks matching rows.
 * doSelected then adds or removes one etypeid per check change, with removal done by
 * ReplaceTypeId. save, which doEnder also runs before closing, copies the active list into typeid,
 * resolves display names through the service and confirms the form with DoOk.
 */
using System;
using System.ComponentModel;

using Carpa;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Print;
using CarpaServer.Auditing;
using CarpaServer.Auditing.Proxy;

namespace CarpaClient.Auditing
{
    public class OperatorSelectorAction : Galbenia.Windows.Controls.PageAction<OperatorSelectorForm, CarpaServer.Auditing.Proxy.OperatorSelectorServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The mobile and erp columns appear only when SysData.isusemobile is true.
            Form.grid.FindColumn("mobile").IsVisible = SysData.isusemobile;
            Form.grid.FindColumn("erp").IsVisible = SysData.isusemobile;
        }


        /// <summary>
        /// 点击确定时保存所选操作员
        /// </summary>
        public void save(object sender, EventArgs e)
        {
            string typeid = "";
            // In single-select mode ("1") the special list is the result; in any other mode the
            // auditor list is.
            if (Form.singleSelect.Value.ToString() == "1")
                typeid = Form.special.Value.ToString();
            else
                typeid = Form.auditor.Value.ToString();
            Form.typeid.Value = typeid;
            // An empty list skips the service call: fullname is cleared and the form confirms at
            // once.
            if (typeid == "")
            {
                Form.fullname.Value = "";
                Form.DoOk();
            }
            else
                Service.GetFullName(typeid, (namelist) =>
                {
                    // This runs when the asynchronous GetFullName call returns. DoOk waits until
                    // then so that fullname is filled before the form confirms.
                    Form.fullname.Value = namelist;
                    Form.DoOk();
                });
        }
        /// <summary>
        /// 加载完毕后设置选中和不可选的行
        /// </summary>
        public void doAfter(object sender, EventArgs e)
        {
            string special_typeids = Form.special.Value.ToString();
            string auditor_typeids = Form.auditor.Value.ToString();
            // Splitting an empty string yields one empty entry, so an empty list matches only a
            // row whose etypeid is itself empty.
            string[] special_typeid = special_typeids.Split(',');
            string[] auditor_typeid = auditor_typeids.Split(',');
            // There are three cases: an otherLevelAuditorID list is present, single-select mode,
            // or the default multi-select mode.
            if (Form.otherLevelAuditorID.Value.ToString() != "")
            {
                string special_levlToy = Form.otherLevelAuditorID.Value.ToString();
                string[] special_levlToys = special_levlToy.Split(',');
                for (int i = 0; i < Form.grid.RecordCount; i++)
                {
                    IHashObject rowData = Form.grid.GetRowData(i);
                    for (int j = 0; j < special_typeid.Length; j++)
                    {
                        if (special_typeid[j] == rowData["etypeid"].ToString())
                        {
                            // A special row is both checked and locked only when there is no
                            // auditor list; otherwise it is locked but not checked.
                            if (auditor_typeids == null || auditor_typeids == "")
                            {
                                rowData["selected"] = true;
                                Form.grid.SetRowEnabled(i, false);
                            }
                            else
                                Form.grid.SetRowEnabled(i, false);
                        }
                    }
                    for (int k = 0; k < auditor_typeid.Length; k++)
                    {
                        if (rowData["etypeid"].ToString() == auditor_typeid[k])
                        {
                            rowData["selected"] = true;
                        }
                    }
                    // Operators in otherLevelAuditorID are locked, and the checked state set by
                    // the loops above is kept.
                    for (int j = 0; j < special_levlToys.Length; j++)
                    {
                        if (rowData["etypeid"].ToString() == special_levlToys[j])
                        {
                            Form.grid.SetRowEnabled(i, false);
                        }
                    }
                }
            }

            else if (Form.singleSelect.Value.ToString() == "1")
            {
                for (int i = 0; i < Form.grid.RecordCount; i++)
                {

                    IHashObject rowData = Form.grid.GetRowData(i);
                    for (int j = 0; j < special_typeid.Length; j++)
                    {
                        if (special_typeid[j] == rowData["etypeid"].ToString())
                        {
                            rowData["selected"] = true;
                        }
                    }
                    // Rows in the auditor list are unchecked and locked here. Because this loop
                    // runs after the special loop, it decides the state of an id that appears in
                    // both lists.
                    for (int k = 0; k < auditor_typeid.Length; k++)
                    {
                        if (auditor_typeid[k] == rowData["etypeid"].ToString())
                        {
                            rowData["selected"] = false;
                            Form.grid.SetRowEnabled(i, false);
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < Form.grid.RecordCount; i++)
                {

                    IHashObject rowData = Form.grid.GetRowData(i);
                    for (int j = 0; j < special_typeid.Length; j++)
                    {
                        if (special_typeid[j] == rowData["etypeid"].ToString())
                        {
                            if (auditor_typeids == null || auditor_typeids == "")
                            {
                                rowData["selected"] = true;
                                Form.grid.SetRowEnabled(i, false);
                            }
                            else
                                Form.grid.SetRowEnabled(i, false);
                        }
                    }
                    for (int k = 0; k < auditor_typeid.Length; k++)
                    {
                        if (auditor_typeid[k] == rowData["etypeid"].ToString())
                            rowData["selected"] = true;
                    }
                }
            }
        }

        /// <summary>
        /// 关闭前保存
        /// </summary>
        public void doEnder(object sender, CancelEventArgs e)
        {
            save(sender, e);
        }

        /// <summary>
        /// 勾选或取消勾选时更新所选操作员
        /// </summary>
        public void doSelected(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData1 = e.RowData as IHashObject;

            // e.Value is the new checkbox state: false removes the row's etypeid from the active
            // list, and true appends it.
            if (!(bool)e.Value)
            {
                ReplaceTypeId(rowData1);
            }
            else if (Form.singleSelect.Value.ToString() == "1")
            {
                string typeid = Form.special.Value.ToString();
                // Example: with special set to "12,15", checking row 20 gives "12,15,20"; with an
                // empty list the result is just "20".
                Form.special.Value = typeid == "" ? rowData1["etypeid"] : string.Format("{0},{1}", typeid, rowData1["etypeid"]);
            }
            else
            {
                string typeids = Form.auditor.Value.ToString();
                // Trailing commas are trimmed first, so appending 20 to "12," gives "12,20" rather
                // than "12,,20".
                typeids = typeids.TrimEnd(',');
                Form.auditor.Value = typeids == "" ? rowData1["etypeid"] : string.Format("{0},{1}", typeids, rowData1["etypeid"]);

            }
        }



        void ReplaceTypeId(IHashObject data)
        {

            string value = "";
            if (Form.singleSelect.Value.ToString() == "1")
            {
                string typeid = Form.special.Value.ToString();
                // The code tries ",id" first, then "id,", and finally the bare id, so the
                // separator next to the id is removed too. Example: removing 15 from "12,15,20"
                // gives "12,20", and removing it from "15,20" gives "20".
                if (typeid.Contains(string.Format(",{0}", data["etypeid"].ToString())))
                {
                    value = typeid.Replace(string.Format(",{0}", data["etypeid"]), "");
                }
                else if (typeid.Contains(string.Format("{0},", data["etypeid"].ToString())))
                    value = typeid.Replace(string.Format("{0},", data["etypeid"]), "");
                else
                    value = typeid.Replace(string.Format("{0}", data["etypeid"]), "");
                Form.special.Value = value;
            }
            else
            {
                // This is the same removal as above, applied to the auditor list when the form is
                // not in single-select mode.
                string typeids = Form.auditor.Value.ToString();
                if (typeids.Contains(string.Format(",{0}", data["etypeid"].ToString())))
                {
                    value = typeids.Replace(string.Format(",{0}", data["etypeid"]), "");
                }
                else if (typeids.Contains(string.Format("{0},", data["etypeid"].ToString())))
                    value = typeids.Replace(string.Format("{0},", data["etypeid"]), "");
                else
                    value = typeids.Replace(string.Format("{0}", data["etypeid"]), "");
                Form.auditor.Value = value;
            }
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public OperatorSelectorAction(OperatorSelectorForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public OperatorSelectorAction()
        {
        }

        /// <summary>
        /// The form layout is loaded from the GAML file Auditing/OperatorSelector.gaml.
        /// </summary>
        protected override OperatorSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<OperatorSelectorForm>("Auditing/OperatorSelector.gaml");
        }

        /// <summary>
        /// Sets fullname and confirms the form, the same two steps save performs after GetFullName
        /// returns.
        /// </summary>
        void dop(string namelist)
        {
            Form.fullname.Value = namelist;
            Form.DoOk();
        }
    }
}
