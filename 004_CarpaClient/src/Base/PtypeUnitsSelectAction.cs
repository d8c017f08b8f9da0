/*
 * Lets the user select units from a grid, and also edit or delete them. The checked state is kept
 * across grid events in three fields. strStockList holds the unitsid values joined by commas,
 * strStockListName holds the names at matching positions joined by "◆", and li holds the checked
 * rows. doCheckBox updates all three as rows are ticked or unticked. doConfirm then returns the
 * result in one of two ways. When a "newtcbill" or "newtcbilldata" parameter is set, it returns a
 * row list through SelectList. Otherwise it returns the compacted ids and names through the typeid
 * and fullname fields and ReturnData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
    public class PtypeUnitsSelectAction : PageAction<PtypeUnitsSelectForm, PtypeUnitsSelectServiceProxy>
    {
        //新增ReturnData 属性，用于返回fullname及unitsid最下面结点
        private IHashObject ReturnDataValue;
        /// <summary>
        /// Set only by doConfirm in multi-select mode. It then holds a row with just "fullname"
        /// (names joined by ";") and "unitsid" (ids joined by ",").
        /// </summary>
        public IHashObject ReturnData
        {
            get { return ReturnDataValue; }
            set { ReturnDataValue = value; }
        }


        public override void Initialize()
        {
            base.Initialize();
            
            //"首页权限"按钮变灰问题
            var visVal = (bool)ServerContext["isvisible"];
            // Each button shows only when its permission flag is on and the server's "isvisible"
            // value is true. Unboxing that value fails if it is null or not a bool.
            Form.Mod.IsVisible = Limit.LIMIT_PTYPE_UNIT_EDIT ? visVal : false;
            Form.Del.IsVisible = Limit.LIMIT_PTYPE_UNIT_DELETE ? visVal : false;
           
        }

        public void doMod(object sender, EventArgs e)
        {
            IHashObject formData = this.Form.grid.SelectedRowData;
            if (formData == null)
                return;
            // The edit page gets optype "m" plus every field of the selected row. Once the modal
            // page closes, the grid is refreshed through doClosedRefreshPage.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeUnitEditAction));
            action.PageParams["optype"] = "m";
            formData.CopyTo(action.PageParams);
            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);
        }

        public void doDel(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
                return;
            string str = "1.基本信息一旦删除则系统对此信息进行物理删除，再也无法恢复\n\n2.请慎重确认是否删除此基本信息\n\n3.[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息";
            MessageBoxConfirm.ConfirmOk(str, delegate()
            {
                // unitsid is read as an int. The grid reloads only in the success callback, after
                // the user has confirmed the warning.
                Service.doDel(data.GetValue<int>("unitsid"), delegate()
                {
                    MessageBox.Show("该记录已成功删除！");
                    Form.grid.Pager.Refresh();
                });
            });
        }



        /// <summary>
        /// Ids may contain empty slots left by unticking, for example ",,15". The names keep the
        /// same slots, because both strings always gain a separator together.
        /// </summary>
        string strStockList = "";
        string strStockListName = "";
        /// <summary>
        /// Holds the checked row objects. Only the single-pick branch of doConfirm reads it.
        /// </summary>
        IHashObjectList li = new HashObjectList();

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject selrow = Form.grid.SelectedRowData;       
            if (selrow == null)
                return;
            // Either parameter being non-empty selects the branch that returns rows instead of
            // joined strings.
            if ((PageParams.GetValue<string>("newtcbill", "") != null && PageParams.GetValue<string>("newtcbill", "") != "") || (PageParams.GetValue<string>("newtcbilldata", "") != null && PageParams.GetValue<string>("newtcbilldata", "") != ""))
            {
                #region 基本信息单选
                if (PageParams.GetValue<string>("istext") != null)
                {
                    if (PageParams.GetValue<string>("istext").Length > 0)
                    {
                        // A local list is used here, so only the highlighted row is returned and
                        // the checked rows in the field are ignored.
                        IHashObjectList li = new HashObjectList();
                        li.Add(Form.grid.SelectedRowData);
                        Form.SelectList.Value = li;
                        base.Form.DoOk();
                    }
                    else
                    {
                        // Returns the rows ticked through doCheckBox. An empty list stops with the
                        // message.
                        UIUtils.CheckError(li.Count == 0, "请选择基本信息！");
                        Form.SelectList.Value = li;
                        base.Form.DoOk();
                    }
                }

                else
                {
                    UIUtils.CheckError(li.Count == 0, "请选择基本信息！");
                    Form.SelectList.Value = li;
                    base.Form.DoOk();
                }
                #endregion 基本信息单选
            }
            else
            {
                #region 基本信息多选
                int i = 0;
                string strStockList = "";
                string strStockListName = "";

                string[] strAllStockList, strAllStockListName;
                strAllStockList = this.strStockList.Split(',');
                strAllStockListName = this.strStockListName.Split('◆');
                // Compacts the lists by dropping empty slots. For example, ",,15" with "◆◆B"
                // splits into ["","","15"] and ["","","B"], which gives "15" and "B".
                for (i = 0; i < strAllStockList.Length; i++)
                {
                    if (strAllStockList[i] != "")
                    {
                        if (strStockList != "")
                        {
                            strStockList = strStockList + "," + strAllStockList[i];
                            strStockListName = strStockListName + "◆" + strAllStockListName[i];
                        }
                        else
                        {
                            strStockList = strAllStockList[i];
                            strStockListName = strAllStockListName[i];
                        }
                    }
                }


                this.strStockList = strStockList;
                // After this, the names are stored with ";" rather than "◆". That is why
                // doCheckBox accepts either separator when it splits them.
                this.strStockListName = strStockListName.Replace('◆', ';');

                // An empty string after compaction means every tick was undone or none was made.
                UIUtils.CheckError(strStockList == "", "请选择基本信息！");

                //将值置到选择页面
                Form.typeid.Value = strStockList;
                Form.fullname.Value = this.strStockListName;

                string s;
                s = selrow.GetValue<string>("unitsid", strStockList);
                s = selrow.GetValue<string>("fullname", this.strStockListName);

                // The selected row object is emptied and refilled, so it carries only the joined
                // ids and names back as ReturnData.
                selrow.Clear();
                selrow.Add("fullname", this.strStockListName);
                selrow.Add("unitsid", strStockList);
                ReturnData = selrow;

                base.Form.DoOk();
                #endregion 基本信息多选
            }
        }

        /// <summary>
        /// Runs when a row's "selected" column changes. It rebuilds strStockList and
        /// strStockListName and keeps li in step.
        /// </summary>
        public void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            Int32 i = 0;
            String str1 = "", str2 = "";

            IHashObject data = (IHashObject)e.RowData;

            String[] strAllStockList, strAllStockListName;
            if (data.GetValue<Boolean>("selected") )

            {
                //如果是单据使用，则不允许选中大类
                if (PageParams.GetValue<string>("newtcbill", "") != null && PageParams.GetValue<string>("newtcbill", "") != "")
                {
                    // In bill mode, a row with sonnum greater than 0 is unticked again, redrawn
                    // and the change is cancelled, so only leaf units can be picked.
                    if (UIUtils.CheckAlert(data.GetValue<Int32>("sonnum") > 0, "不允许选择大类！"))
                    {
                        data["selected"] = false;
                        this.Form.grid.ModifyRowData(e.RowIndex, data, true);
                        e.Cancel = true;
                        return;
                    }
                }

                strAllStockList = strStockList.Split(',');
                // A single stored name contains no separator and splits into one element either
                // way. Names stored after doConfirm use ";".
                if (strStockListName.Contains("◆"))
                {
                    strAllStockListName = strStockListName.Split('◆');
                }
                else
                {
                    strAllStockListName = strStockListName.Split(';');
                }

                for (i = 0; i < strAllStockList.Length; i++)
                {
                    if (strAllStockList[i].ToString() != "")
                    {
                        // Any stored id that starts with the ticked unitsid is blanked, including
                        // that id itself. For example, ticking "001" clears an earlier "00105", so
                        // a parent replaces its children and is never listed twice.
                        if ((strAllStockList[i].ToString().Length >= data["unitsid"].ToString().Length) && (strAllStockList[i].ToString().Substring(0, data["unitsid"].ToString().Length) == data["unitsid"].ToString()))
                        {
                            str1 = str1 + ",";
                            str2 = str2 + "◆";
                        }
                        else
                        {
                            str1 = str1 + "," + strAllStockList[i];
                            str2 = str2 + "◆" + strAllStockListName[i];
                        }
                    }
                }

                strStockList = str1;
                strStockListName = str2;
                // Starting from "12" with name "A", ticking 15 with name "B" gives ",12,15" and
                // "◆A◆B". The leading empty slot is later dropped by doConfirm.
                if (strStockList != "")
                {
                    strStockList = strStockList + "," + data["unitsid"].ToString();
                    strStockListName = strStockListName + "◆" + data["fullname"].ToString();

                }
                else
                {
                    strStockList = data["unitsid"].ToString();
                    strStockListName = data["fullname"].ToString();
                }

                if (!li.Contains(data)) li.Add(data);
            }
            else
            {
                strAllStockList = strStockList.Split(',');
                strAllStockListName = strStockListName.Contains("◆") ? strStockListName.Split('◆') : strStockListName.Split(';');

                for (i = 0; i < strAllStockList.Length; i++)
                {
                    if (strAllStockList[i] != "")
                    {
                        // Unticking removes only the exact id. Descendants that were ticked
                        // separately stay in the list.
                        if (strAllStockList[i] == data["unitsid"].ToString())
                        {
                            str1 = str1 + ",";
                            str2 = str2 + "◆";
                        }
                        else
                        {
                            str1 = str1 + "," + strAllStockList[i];
                            str2 = str2 + "◆" + strAllStockListName[i];
                        }
                    }
                }

                strStockList = str1;
                strStockListName = str2;
                if (li.Contains(data)) li.Remove(data);

            }


        }








        public PtypeUnitsSelectAction(PtypeUnitsSelectForm form) : base(form) { }
        public PtypeUnitsSelectAction() { }

        protected override PtypeUnitsSelectForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PtypeUnitsSelectForm>("Base/PtypeUnitsSelect.gaml");
        }
    }
}
