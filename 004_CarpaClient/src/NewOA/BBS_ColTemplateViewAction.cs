/*
 * Edits a column-permission template in a grid. Rows from the server list are filtered by a
 * six-character parentid prefix, and a final select-all row holds the combined state of the seven
 * permission flags. Clicks on a checkbox column keep that row and the others in step. InItData
 * runs at start with group 001001 and again whenever the radio menu changes, and doSelectOK sends
 * the list with the template name to the service.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NewOA.Proxy;
using System;
using System.Collections.Generic;
using System.Collections;

namespace CarpaClient.NewOA
{

    public class BBS_ColTemplateViewAction : PageAction<BBS_ColTemplateViewForm, BBS_ColTemplateViewServiceProxy>
    {
        /// <summary>
        /// Holds the rows taken from ServerContext["list"]; doSelectOK sends this list, not the
        /// grid's data source, to the service.
        /// </summary>
        private IList list;
        public override void Initialize()
        {
            base.Initialize();

            // The group with prefix 001001 is the one shown first.
            InItData("001001");
        }

        public void InItData(string sType)
        {
            list = (IList)ServerContext["list"];
            System.Collections.ArrayList dll = new System.Collections.ArrayList();
            // Each slot starts at 1 and is multiplied by one flag of every kept row, so it stays 1
            // only when all of them are 1; for bread values 1, 1, 0 it ends at 0.
            int[] aa = new int[] { 1, 1, 1, 1, 1, 1, 1 };
           int ll = 0;
            foreach (IHashObject item in list)
            {  
            
                // Rows whose parentid is shorter than six characters are never matched.
                ll = item.GetValue<string>("parentid").Length;
                    if (ll>=6 && item.GetValue<string>("parentid").Substring(0, 6) == sType)
                {
                    // A row with either of these typeids is skipped, and the scan goes on with
                    // later rows of the group.
                    if (item["typeid"].ToString().Equals("001003002") || item["typeid"].ToString().Equals("001003003"))
                    {
                        continue;
                    }
                    dll.Add(item);
                     aa[0] = aa[0] * Convert.ToInt32(item["bread"]);
                     aa[1] = aa[1] * Convert.ToInt32(item["bwrite"]);
                     aa[2] = aa[2] * Convert.ToInt32(item["bdel"]);
                     aa[3] = aa[3] * Convert.ToInt32(item["bdocking"]);
                     aa[4] = aa[4] * Convert.ToInt32(item["btitle"]);
                     aa[5] = aa[5] * Convert.ToInt32(item["bemulate"]);
                     aa[6] = aa[6] * Convert.ToInt32(item["bcote"]);
                }
            }
            IHashObject obj = new HashObject();
            obj["bread"] = aa[0];
            obj["bwrite"] = aa[1];
            obj["bdel"] = aa[2];
            obj["bdocking"] = aa[3];
            obj["btitle"] = aa[4];
            obj["bemulate"] = aa[5];
            obj["bcote"] = aa[6];
            // The summary row is added last, and DoClick relies on it being the final item in the
            // grid.
            obj["newname"] = "全选";
            dll.Add(obj);
            Form.grid.DataSource = dll;
        }


        public void doChange(object sender, EventArgs e)
        {
            
          object a= Form.radioMenuList.Value;
            InItData(a.ToString());
        }


        public void doSelectOK(object sender, EventArgs e)
        {
            // A blank template name only shows a message. Otherwise the service call is
            // asynchronous, and the form closes only when the callback reports success.
            IHashObject param = Form.PageParams.Clone();
            if (Form.tpower.Text.Equals(""))
            {
                MessageBox.Show("模板未命名！");
            }
            else
            {
                param["templatename"] = Form.tpower.Text;
            Service.modifypoewr(list, param,delegate(bool result)
            {
                if (result)
                {
                    MessageBox.Show("修改成功");
                    Form.Close();
                }
                else
                    MessageBox.Show("修改失败");
            });
            
            }
        }

        public void DoCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            
            // The select-all row is recognised by its newname text and drawn grey.
            if (((IHashObject)e.RowData)["newname"].ToString().Trim()=="全选")
            {
                e.BackColor = "Gray";
            }
            
        }

        public void DoClick(object sender, EventArgs e)
        {
            IHashObject currowdata = (IHashObject)Form.grid.SelectedRowItem;
            IList ao;
            lock (ao = Form.grid.DataSource)
            {
                var bb = Form.grid.DataSource;
                var Ischeck = sender as CheckBoxColumn;
                // The column caption picks which of the seven flag keys the click changes.
                string cName = Ischeck.Caption.Trim();
                string key = "";
                switch (cName)
                {   
                    case "读":
                        key = "bread";
                        break;
                    case "写":
                        key = "bwrite";
                        break;
                    case "删修":
                        key = "bdel";
                        break;
                    case "固定":
                        key = "bdocking";
                        break;
                    case "标题可见":
                        key = "btitle";
                        break;
                    case "设置观摩":
                        key = "bemulate";
                        break;
                    case "栏目可见":
                        key = "bcote";
                        break;
                }

                // For an ordinary row, the summary is recomputed as the AND of every row before
                // the last; for example, true, true, false gives false. Clicking the summary row
                // instead copies its value to all other rows. Each changed row is refreshed
                // through ModifyRowData.
                if (currowdata["newname"].ToString().Trim() != "全选")
                {
                    bool IsSelected = true;
                    for (var i = 0; i < bb.Count - 1; i++)
                    {
                        IsSelected = IsSelected && Convert.ToBoolean(((IHashObject)bb[i])[key]);
                    }
                    ((IHashObject)bb[bb.Count-1])[key] = IsSelected;
                    Form.grid.ModifyRowData(bb.Count - 1, bb[bb.Count-1], true);
                }
                else
                {
                    for (var i = 0; i < bb.Count - 1; i++)
                    {
                        ((IHashObject)bb[i])[key] = Convert.ToBoolean(currowdata[key]);
                        Form.grid.ModifyRowData(i, bb[i], true);
                    }
                }
            }
            
            
        }


        protected override BBS_ColTemplateViewForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_ColTemplateViewForm>("NewOA/BBS_ColTemplateView.gaml");
        }



        public BBS_ColTemplateViewAction(BBS_ColTemplateViewForm form) : base(form) { }

        public BBS_ColTemplateViewAction() { }
    }
}
