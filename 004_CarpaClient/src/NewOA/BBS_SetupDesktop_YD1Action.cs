/*
 * Shows the columns a user may book, lets the user open advanced settings for a child column, and
 * saves the bookings. Initialize reads the full column list from the server context into the list
 * field. InItData fetches the user ID and then filters that list by a six-character parentid
 * prefix, binding the result to the grid; doChange reruns the same filter with the radio
 * selection. doBeforeDataBind styles each row as it binds. doOK counts bOrder flags over the whole
 * stored list, not just the filtered grid, before saving that list.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NewOA.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.NewOA
{
    /// <summary>
    /// 栏目预订(原set_OrderMenu.===)
    /// </summary>
    public class BBS_SetupDesktop_YD1Action : PageAction<BBS_SetupDesktop_YD1Form, BBS_SetupDesktop_YD1ServiceProxy>
    {
        #region//预订栏目
        /// <summary>
        /// Full column list from the server context; filtering never changes it, so doOK saves
        /// every item, including those hidden by the current filter.
        /// </summary>
        IList list;//菜单带进
        #endregion

        public override void Initialize()
        {
            base.Initialize();
            #region//预订栏目
            list = (IList)this.ServerContext["list"];
            // Starts with the "001001" prefix, so the grid first shows only items whose parentid
            // begins with it.
            InItData("001001", list);      
            #endregion
        }

        #region//预订栏目
        /// <summary>
        /// 初始化菜单栏目
        /// </summary>
        /// <param name="list"></param>
        public void InItData(string sType,IList list)
        {
            System.Collections.ArrayList newList = new System.Collections.ArrayList ();//去掉权限不属于的菜单
            string RightString = "";
            // The filter runs inside the getUserID callback, so the grid is bound only after the
            // server has returned the user ID.
            this.Service.getUserID(delegate(string UserID)
            {
                foreach (IHashObject i in list)
                {
                    // User ID "00001" skips the right check and sees every item matching the
                    // prefix; other users need a "1" somewhere in rightstring.
                    if (UserID != "00001")
                    {
                        RightString = i["rightstring"].ToString();
                        if (RightString.IndexOf("1", 0) != -1)//判断是否有权限
                        {
                            int length = i.GetValue<string>("parentid").Length;
                            // Keeps items whose parentid is at least six characters and starts
                            // with sType, for example "001001003" with sType "001001"; the length
                            // check keeps Substring from throwing on shorter ids.
                            if ((length >= 6) && i.GetValue<string>("parentid").Substring(0, 6) == sType)
                            {
                                newList.Add(i);
                            }
                        }
                    }
                    else//admin用户全显示
                    {
                        int length = i.GetValue<string>("parentid").Length;
                        if ((length >= 6) && i.GetValue<string>("parentid").Substring(0, 6) == sType)
                        {
                            newList.Add(i);
                        } 
                    }
                }
                this.Form.grid.DataSource = newList;//需求只有是数组的形势才可以
            });
        }


        public void doBeforeDataBind(object sender, EventArgs e)
        {
            DataGrid oGrid = (DataGrid)sender;
            Column oColumn = oGrid.Columns["sonnumber"];
            IList list = oGrid.DataSource;
            // Rows with sonnumber false are child columns and get a double-click hint; parent rows
            // get a gray sonnumber cell and show check boxes in columns 1 to 4 only when typeid is
            // "AllCheck".
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject ret = (IHashObject)list[i];
                bool flag = ret.GetValue<bool>("sonnumber");
                if (flag==false)//判断是否是父栏目
                {
                    oGrid.SetRowHint(i, "双击鼠标进入高级设置");
                }  
                else
                {
                    if (ret.GetValue<string>("typeid") == "AllCheck")
                    {
                        for (int a = 1; a < 5; a++)
                        {
                            oGrid.SetRowCheckBoxVisible(i, oGrid.Columns[a], true);
                        }
                    }
                    else
                    {
                        for (int a = 1; a < 5; a++)
                        {
                            oGrid.SetRowCheckBoxVisible(i, oGrid.Columns[a], false);
                        }
                    }
                    oGrid.SetRowColumnBackColor(i, oColumn, "gray");
                }
            }
        }

        public void doChange(object sender, EventArgs e)
        {

            // The selected radio value becomes the new parentid prefix, filtering the same stored
            // list again.
            object sType = base.Form.radioMenuList.Value;
            InItData(sType.ToString(), list);
        }

        
          /// <summary>
        /// 保存菜单预订信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doOK(object sender, EventArgs e)
        {
            // Counts bOrder across the whole stored list by treating it as an object array; 20
            // bookings pass, while 21 or more stop the save with a message.
            object[] obj = (object[])list;
            int i = 0;
            for (int k = 0; k < obj.GetLength(0); k++) {
                HashObject ret = (HashObject)obj[k];
                if (ret.GetValue<bool>("bOrder")) { 
                  i++;
                }
            }
            if (i > 20)
            {
                MessageBox.Show("预订栏目过多，请减少至20以下！");
            }
            else
            {
                // The server reports success as a bool; the form closes only on true, so the user
                // can try again after a failure.
                this.Service.OrderMeunSave(list, delegate(bool result)
                {
                    if (result)
                    {
                        MessageBox.Show("栏目预订成功");
                        this.Form.Close();
                    }
                    else
                        MessageBox.Show("栏目预订失败");
                });
            }
        }

        public void doAdvanced( object sender, EventArgs e)
        {
            // Any exception raised in this block, such as when no row is selected, is reported as
            // no column being selected.
            try
            {
                //获取选中的栏目
                IHashObject CatalogGet = this.Form.grid.SelectedRowData;
                // Only child columns (sonnumber false) open the advanced page, which receives the
                // column's name and typeid.
                if (CatalogGet.GetValue<bool>("sonnumber") == false)
                {
                    PageAction page = ObjectFactory.Create<PageAction>(typeof(BBS_SetupAdvancedAction));
                    page.PageParams["catalogname"] = CatalogGet["name"];
                    page.PageParams["catalogtypeid"] = CatalogGet["typeid"];
                    page.ExecuteModal();
                }
                else
                {
                    MessageBox.Show("父栏目不能设置！");
                    return;
                }
            }
            catch
            {
                MessageBox.Show("未选择栏目！");
            }    
            

        }
        #endregion

        public BBS_SetupDesktop_YD1Action(BBS_SetupDesktop_YD1Form form)
            : base(form)
        {
        }
        public BBS_SetupDesktop_YD1Action()
        {
        }
        protected override BBS_SetupDesktop_YD1Form CreateForm()
        {
            return GamlReader.LoadForm<BBS_SetupDesktop_YD1Form>("NewOA/BBS_SetupDesktop_YD1.gaml");
        }
    }
}
