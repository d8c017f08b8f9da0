/*
 * Edits per-column permissions for board columns. Initialize loads every row from the server
 * context and shows only the rows whose parent id starts with 001001; the radio menu reloads the
 * grid with another prefix. Each shown row carries seven flags, and a trailing 全选 row holds the
 * combined value of each flag column. Clicking a checkbox either recomputes that combined value or
 * copies it down to the other rows. doOK sends the stored list to the service, and the two radio
 * handlers switch to the template page or the single-column page.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NewOA.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;
using System.Collections;
using CarpaClient.Utils;

namespace CarpaClient.NewOA
{
    // 页面行为类
    [Serializable]
    public class BBS_ColTemplateSetupPersonalAction : PageAction<BBS_ColTemplateSetupPersonalForm, BBS_ColTemplateSetupPersonalServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            InItData("001001");
        }
        public void InItData(string sType)
        {
            // The field keeps every row from the server context, and doOK saves this whole list,
            // not only the filtered rows shown in the grid.
            list = (IList)ServerContext["list"];
            System.Collections.ArrayList newList = new System.Collections.ArrayList();
            // Each slot starts at 1 and is multiplied by the matching flag of every shown row, so
            // it stays 1 only if all those rows hold 1. For example, flags 1, 1, 0 give 1*1*0 = 0.
            // With no matching rows all seven slots stay 1.
            int[] power = new int[] { 1, 1, 1, 1, 1, 1, 1 };
            foreach (IHashObject tmp in list)
            {
                // A parent id shorter than six characters is not shown. Otherwise its first six
                // characters must equal sType, so parent id 001001002 matches 001001.
                int length = tmp.GetValue<string>("parentid").Length;
                if (length >= 6 && tmp.GetValue<string>("parentid").Substring(0, 6) == sType)
                {
                    if (tmp["typeid"].ToString().Equals("001003002") || tmp["typeid"].ToString().Equals("001003003"))
                    {
                        // A row with either of these typeids is skipped, and the scan goes on
                        // with later rows.
                        continue;
                    }
                    else
                    {
                        newList.Add(tmp);
                        power[0] *= Convert.ToInt32(tmp["bread"]);
                        power[1] *= Convert.ToInt32(tmp["bwrite"]);
                        power[2] *= Convert.ToInt32(tmp["bdel"]);
                        power[3] *= Convert.ToInt32(tmp["bdocking"]);
                        power[4] *= Convert.ToInt32(tmp["btitle"]);
                        power[5] *= Convert.ToInt32(tmp["bemulate"]);
                        power[6] *= Convert.ToInt32(tmp["bcote"]);
                    }
                }
            }
            // This extra row is appended last and named 全选. DoClick treats the final row as this
            // row, and DoCellRendering finds it by that name.
            HashObject hash = new HashObject();
            hash["bread"] = power[0];
            hash["bwrite"] = power[1];
            hash["bdel"] = power[2];
            hash["bdocking"] = power[3];
            hash["btitle"] = power[4];
            hash["bemulate"] = power[5];
            hash["bcote"] = power[6];
            hash["newname"] = "全选";
            newList.Add(hash);
            this.Form.grid.DataSource = newList;
        }
        #region 自定义方法
        public void doChange(object sender, EventArgs e)
        {
            // The selected radio value becomes the new parent-id prefix for InItData.
            object templateid = this.Form.radioMenuList.Value;
            InItData(templateid.ToString());
        }
        /// <summary>
        /// 保存权限
        /// </summary>
        public void doOK(object sender, EventArgs e)
        {
            // The page parameters are cloned and sent with the list. On success the callback
            // reports it and closes the form; on failure it reports that and leaves the form open.
            IHashObject hashObject = this.Form.PageParams.Clone();
            this.Service.modifypoewr(list, hashObject, result =>
            {
                if (result)
                {
                    MessageBox.Show("权限保存成功");
                    this.Form.Close();
                }
                else
                    MessageBox.Show("权限保存失败");
            });

        }
        public void onPowerChange(object sender, EventArgs e)
        {
            // Acts only when radio2 is checked. It then reloads the form as the single-column list
            // page, using a copy of the current parameters.
            if (this.Form.radio2.IsChecked)
            {
                IHashObject hashObject = this.Form.PageParams.Clone();
                this.Form.Refresh("~/NewOA/BBS_ColSinglePersonalList.gaml", hashObject);
            }
        }

        public void DoCellRendering(object sender, Galbenia.Windows.Controls.DataGridCellRenderingEventArgs e)
        {
            IHashObject m = (IHashObject)e.RowData;

            // Gives the 全选 row a gray background so it stands apart from the real rows.
            if (m["newname"].ToString().Trim() == "全选")
            {
                e.BackColor = "Gray";
            }
        }
        public void DoClick(object sender, EventArgs e)
        {
            IHashObject data = (IHashObject)this.Form.grid.SelectedRowItem;
            // Locks the grid's data source while rows are read and rewritten, so other code that
            // locks the same list waits until the update is done.
            lock (this.Form.grid.DataSource)
            {
                IList list1 = this.Form.grid.DataSource;
                CheckBoxColumn checkbowcolumn = sender as CheckBoxColumn;
                string _Caption = checkbowcolumn.Caption.Trim();
                string _font = "";
                // Maps the clicked column's caption to the flag key that column edits.
                switch (_Caption)
                {
                    case "读":
                        _font = "bread";
                        break;
                    case "写":
                        _font = "bwrite";
                        break;
                    case "删修":
                        _font = "bdel";
                        break;
                    case "固定":
                        _font = "bdocking";
                        break;
                    case "标题可见":
                        _font = "btitle";
                        break;
                    case "设置观摩":
                        _font = "bemulate";
                        break;
                    case "栏目可见":
                        _font = "bcote";
                        break;
                }
                // Clicking an ordinary row recomputes the 全选 row: its flag becomes true only if
                // every row before the last is true. For example, rows true and false give false.
                if (data["newname"].ToString().Trim() != "全选")
                {
                    bool flag = true;
                    for (int i = 0; i < list1.Count - 1; i++)
                    {
                        flag = flag && Convert.ToBoolean(((IHashObject)list1[i])[_font]);
                    }
                    ((IHashObject)list1[list1.Count - 1])[_font] = flag;
                    this.Form.grid.ModifyRowData(list1.Count - 1, list1[list1.Count - 1], true);
                }
                else
                {
                    // Clicking the 全选 row copies its flag to every row above it and redraws each
                    // of them.
                    for (int i = 0; i < list1.Count - 1; i++)
                    {
                        ((IHashObject)list1[i])[_font] = Convert.ToBoolean(data[_font]);
                        this.Form.grid.ModifyRowData(i, list1[i], true);
                    }
                }
            }
        }

        #endregion
        public void onPowerChangeList(object sender, EventArgs e)
        {
            // Acts only when radio1 is checked. It reloads the template page and passes the chosen
            // template in templateid.
            if (this.Form.radio1.IsChecked)
            {
                IHashObject hashObject = this.Form.PageParams.Clone();
                hashObject["templateid"] = this.Form.templatepower.Value;
                this.Form.Refresh("~/NewOA/BBS_ColTemplateSetupPersonal.gaml", hashObject);
            }
        }
        #region 构造函数
        public BBS_ColTemplateSetupPersonalAction(BBS_ColTemplateSetupPersonalForm form)
            : base(form)
        {
        }
        public BBS_ColTemplateSetupPersonalAction()
        {
        }
        #endregion
        /// <summary>
        /// Filled by InItData and sent to the service by doOK.
        /// </summary>
        private IList list;
        protected override BBS_ColTemplateSetupPersonalForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_ColTemplateSetupPersonalForm>("NewOA/BBS_ColTemplateSetupPersonal.gaml");
        }
    }
}
