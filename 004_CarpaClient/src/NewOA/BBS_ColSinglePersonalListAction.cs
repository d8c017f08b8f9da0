/*
 * Edits one person's permission flags on forum columns. At startup the rows sent by the server are
 * filtered by a six-character type prefix. An extra "全选" (select all) row is appended; its flags
 * are the AND of all shown rows. Ticking a flag on a normal row recomputes that summary row, and
 * ticking it on the summary row copies the flag to every other row. Save, save-as-template and
 * copy actions send the full server list to the service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Proxy = CarpaServer.NewOA.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.NewOA 
{
    public partial class BBS_ColSinglePersonalListAction : Galbenia.Windows.Controls.PageAction<CarpaClient.NewOA.BBS_ColSinglePersonalListForm, CarpaServer.NewOA.Proxy.BBS_ColSinglePersonalListServiceProxy>
    {
        /// <summary>
        /// Holds the complete row list from ServerContext, and every save call sends this list, not
        /// just the filtered rows on screen.
        /// </summary>
        private IList list;
        public override void Initialize()
        {
            base.Initialize();
            // The first load always uses the "001001" prefix, whatever the radio list starts on.
            InItData("001001");
        }



        public void InItData(string sType)
        {
            // The list is re-read from ServerContext on every call, so switching types rebuilds
            // the grid from the same source rows.
            list = (IList)ServerContext["list"];
            ArrayList newlist = new ArrayList();
            // The seven counters start at 1 and are multiplied by each row's 0/1 flag, so each one
            // stays 1 only if every kept row has that flag set. For example, bread values 1, 1, 0
            // give 0. When no row matches, all seven stay 1.
            int[] checkPower = new int[]{1,1,1,1,1,1,1};
            foreach (IHashObject item in list)
            {
                // parentid must be at least six characters long before its first six are compared
                // with the type prefix; shorter parentids are skipped.
                int sid = item.GetValue<string>("parentid").Length;
                if (sid >= 6 && item.GetValue<string>("parentid").Substring(0, 6) == sType)
                {
                    // A row with either of these typeids is skipped, and the scan goes on with
                    // later rows.
                    if (item["typeid"].ToString().Equals("001003002") || item["typeid"].ToString().Equals("001003003"))
                    {
                        continue;
                    }
                    newlist.Add(item);
                    checkPower[0] *= Convert.ToInt32(item["bread"]);
                    checkPower[1] *= Convert.ToInt32(item["bwrite"]);
                    checkPower[2] *= Convert.ToInt32(item["bdel"]);
                    checkPower[3] *= Convert.ToInt32(item["bdocking"]);
                    checkPower[4] *= Convert.ToInt32(item["btitle"]);
                    checkPower[5] *= Convert.ToInt32(item["bemulate"]);
                    checkPower[6] *= Convert.ToInt32(item["bcote"]);

                }
                
                
            }
            // The summary row is appended last. DoClick and DoCellRendering find it by its
            // position at Count-1 and by its "全选" name.
            IHashObject quanbu = new HashObject();
            quanbu["bread"] = checkPower[0];
            quanbu["bwrite"] = checkPower[1];
            quanbu["bdel"] = checkPower[2];
            quanbu["bdocking"] = checkPower[3];
            quanbu["btitle"] = checkPower[4];
            quanbu["bemulate"] = checkPower[5];
            quanbu["bcote"] = checkPower[6];
            quanbu["newname"] = "全选";
            newlist.Add(quanbu);
           this.Form.grid.DataSource=(IList)newlist;
        }
        /// <summary>
        /// The radio list's value is used as the six-character prefix for the rows to show.
        /// </summary>
        public void doChange(object sender, EventArgs e)
        {
            object sType = this.Form.radioMenuList.Value;
            InItData(sType.ToString());
        }


        public void doOK(object sender, EventArgs e)
        {

            // A clone of the page parameters is sent, so the service call cannot change this
            // form's own parameters.
            IHashObject pdata = this.Form.PageParams.Clone();
            
            Service.modifypoewr(list, pdata, (result) =>
            {
                if (result)
                {
                    MessageBox.Show("权限保存成功");
                    this.Form.Close();
                }
                else MessageBox.Show("权限保存失败");
            });





            }

        public void doCopyPower(object sender, EventArgs e)
        {
            IHashObject pdata = this.Form.PageParams.Clone();
            
            // The copy target page receives this page's parameters and is opened as an MDI window.
            PageAction action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.NewOA.BBS_CopyRightSelectDestPersonalAction));
            pdata.CopyTo(action.PageParams);
            action.ExecuteMDI();

        }
        public void doSaveAsPower(object sender, EventArgs e)
        {
            BBS_ColSaveAsRightTemplateInputNameAction action = ObjectFactory.Create<BBS_ColSaveAsRightTemplateInputNameAction>(typeof(CarpaClient.NewOA.BBS_ColSaveAsRightTemplateInputNameAction));
            ((Galbenia.Windows.Controls.PageAction)action).ExecuteModal();
            // The Ok handler is attached after ExecuteModal returns. The template name is read
            // from the input dialog's resultdata["tpower"] when that dialog is confirmed.
            action.Form.Ok += (sender1, e2) =>
            {

                IHashObject messagedata = this.Form.PageParams.Clone();

                messagedata["templatename"] = action.resultdata["tpower"];
                Service.Copypoewr(list,messagedata, (result) =>
                    {
                         if (result)
                        {
                             MessageBox.Show("另存为权限模板成功");
                             this.Form.Close();
                        }
                        else MessageBox.Show("另存为权限模板失败");
                    });
            };
        }
        public void onPowerChange(object sender, EventArgs e)
        {
            // Only radio1 triggers the template check. Unchecking or choosing the other option
            // does nothing here.
            if (this.Form.radio1.IsChecked)
            {
                IHashObject pdata = this.Form.PageParams.Clone();
                IHashObject data = new HashObject();
                Service.TemplateStaticCheck(data, (result) =>
                    {
                // A nonzero result is taken as a template id, and the form is reloaded with the
                // template setup page. A zero result means no template exists, and the choice
                // switches back to radio2.
                if (result != 0)
                {
                    
                    pdata["templateid"]=result;
                    Form.Refresh("~/NewOA/BBS_ColTemplateSetupPersonal.gaml", pdata);}
                else
                {
                    MessageBox.Show("未创建权限模板！");
                    this.Form.radio2.IsChecked = true;
                }
                        });
            }
        }


        public void DoClick(object sender, EventArgs e)
        {
            IHashObject row =(IHashObject) this.Form.grid.SelectedRowItem;

            // The local list shadows the field and refers to the grid's data source, whose last
            // entry is the summary row.
            lock (this.Form.grid.DataSource)
            {
                IList list = this.Form.grid.DataSource;
            CheckBoxColumn c = sender as CheckBoxColumn;
            // The clicked column's trimmed caption is mapped to the flag key it edits.
            string s = c.Caption.Trim();
            string bvalue="";
            switch (s)
            {
                case "读":
                    bvalue = "bread";
                    break;
                case "写":
                    bvalue = "bwrite";
                    break;
                case "删修":
                    bvalue = "bdel";
                    break;
                case "固定":
                    bvalue = "bdocking";
                    break;
                case "标题可见":
                    bvalue = "btitle";
                    break;
                case "设置观摩":
                    bvalue = "bemulate";
                    break;
                case "栏目可见":
                    bvalue = "bcote";
                    break;

            }

            // When a normal row is clicked, the summary flag becomes the AND over all rows except
            // the last. For example, read values true, true, false make the summary read flag
            // false.
            if (row["newname"].ToString().Trim() != "全选")
            {
                bool m = true;
                for (int i = 0; i < list.Count - 1; i++)
                {
                    m = m && Convert.ToBoolean(((IHashObject)list[i])[bvalue]);
                   

                }

                ((IHashObject)list[list.Count - 1])[bvalue] = m;
               
                // Only the summary row is re-applied to the grid, because it is the only row
                // changed in this branch.
                this.Form.grid.ModifyRowData(list.Count - 1, list[list.Count - 1], true);
            }

            else
            {
                // When the summary row is clicked, its new value is copied to every other row, and
                // each row is re-applied so the grid shows the change.
                for (int i = 0; i < list.Count - 1; i++)
                {
                    ((IHashObject)list[i])[bvalue] = Convert.ToBoolean(row[bvalue]);
                    
                    this.Form.grid.ModifyRowData(i, list[i], true);

                }
            }
            }
}
        public void DoCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            // The summary row is greyed so it stands apart from the real column rows.
            if (((IHashObject)(IHashObject)e.RowData)["newname"].ToString().Trim() == "全选")
            {
                e.BackColor = "Gray"; 
            }
        }
                
        public BBS_ColSinglePersonalListAction(CarpaClient.NewOA.BBS_ColSinglePersonalListForm form) : base(form) { }

        public BBS_ColSinglePersonalListAction() { }

        protected override CarpaClient.NewOA.BBS_ColSinglePersonalListForm CreateForm()
        {
            return GamlReader.LoadForm<CarpaClient.NewOA.BBS_ColSinglePersonalListForm>("NewOA/BBS_ColSinglePersonalList.gaml");
        }
    }
}
