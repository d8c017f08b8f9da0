/*
 * Edits a product group whose grid holds one row per product. Alongside the grid, the ptypeid
 * field holds a text list of the products' typeid values, each followed by a comma. That list is
 * rebuilt from the grid when the form loads for an existing group and before each add or delete.
 * Adding opens a product selector, and its callback reloads the grid through the pager with the
 * old ids plus the chosen ones. Saving checks the name, a non-empty grid and duplicate typeids
 * before the rows go to the service, and Form.DoOk runs only when the service answers 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaServer.Service.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Service
{
    public class PtypeGroupEditAction : PageAction<PtypeGroupEditForm, PtypeGroupEditServiceProxy>
    {
        public PtypeGroupEditAction(PtypeGroupEditForm form) : base(form)
        {
        }

        public PtypeGroupEditAction()
        {
        }

        protected override PtypeGroupEditForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeGroupEditForm>("Service/PtypeGroupEdit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            Form.Loaded += delegate(object sender, EventArgs e)
            {
                // A non-zero id means an existing group whose rows are already in the grid; for 0
                // nothing is recorded. Convert.ToInt16 accepts only values within the Int16 range.
                int groupid = Convert.ToInt16(Form.groupid.Value);
                if (groupid != 0)
                {
                    //编辑已有商品组时，先记录所有项次的商品
                    string ptypeidList = "";
                    IList _detailList = Form.grid.DataSource;

                    for (int i = 0; i < _detailList.Count; i++)
                    {
                        string _ptypeid = ((IHashObject)_detailList[i]).GetValue<string>("typeid", "");
                        if (_ptypeid != "")
                        {
                            // Rows with typeids 5 and 7 give "5,7,"; rows with an empty typeid are
                            // skipped.
                            ptypeidList = ptypeidList+_ptypeid+",";
                        }
                    }
                    Form.ptypeid.Value = ptypeidList;
                }
            }; 
        }

        //选择商品
        internal void doAdd(object sender, EventArgs e)
        {
            SetPtypidListValue();
            // The list is rebuilt first so that doPtypeSelectorEnterPress, which the selector
            // calls back, appends to ids matching the grid as it is now.
            SelectorUtils.NoControlCallSelector(doPtypeSelectorEnterPress, "P", "", "", true, false, "");
        }


        internal void doPtypeSelectorEnterPress(object sender, EventArgs e, IHashObject result)
        {
            // A null result leaves the grid and the id list as they were.
            if (result == null) return;

            //获得当前已选择的商品列表，快速查询
            IList _selectList = (IList)result["returndata"];
            string TempPtypeid = "";
            string OldPtypeidList = ","+Form.ptypeid.Value.ToString();
            int j;
            for (j = 0; j < _selectList.Count; j++)
            {
                TempPtypeid = TempPtypeid + ((IHashObject)_selectList[j]).GetValue<string>("ptypeid") + ",";
            }
            IHashObject par = new HashObject();
            string  ptypeid = Form.ptypeid.Value.ToString();
            // With an existing list "5,7," and a selected id 9, the query gets "5,7,9,".
            // Refreshing the pager replaces the grid rows with whatever that query returns.
            TempPtypeid=ptypeid+TempPtypeid;
            par["ptypeid"] = TempPtypeid;
            Form.grid.Pager.Refresh(par);
        }


        private void SetPtypidListValue()
        {
            // This is the same walk as the Loaded handler; an empty grid yields an empty string.
            string ptypeidList = "";
            IList _detailList = Form.grid.DataSource;

            for (int i = 0; i < _detailList.Count; i++)
            {
                string _ptypeid = ((IHashObject)_detailList[i]).GetValue<string>("typeid", "");
                if (_ptypeid != "")
                {
                    ptypeidList = ptypeidList + _ptypeid + ",";
                }
            }
            Form.ptypeid.Value = ptypeidList;
        }


        //删除一条记录
        internal void doDel(object sender, EventArgs e)
        {
            //先把编辑好的商品ptypeid提取出来，
            SetPtypidListValue();
            IList _detailList = Form.grid.DataSource;
            IHashObject curRow = Form.grid.SelectedRowData;
            if (curRow == null) return;

            string curId = curRow.GetValue<string>("typeid", "");
            string curPtypeidList = Form.ptypeid.Value.ToString();
            // Removing the id together with its trailing comma keeps the list comma-terminated;
            // "5,7," without 7 becomes "5,".
            curPtypeidList = curPtypeidList.Replace(curId + ",", "");
            Form.ptypeid.Value = curPtypeidList;

            // The row is taken out of the grid's own DataSource list and redrawn from it, with no
            // server call, so the removal reaches the server only through Save.
            _detailList.Remove(curRow);
            Form.grid.Refresh(_detailList);
        }


        internal void doOk(object sender, EventArgs e)
        {
            
            //保存明细
            IList _detailList = Form.grid.DataSource;
            string _name = Form.groupname.Value.ToString();
            UIUtils.CheckError(string.IsNullOrEmpty(_name), "组名称不能为空，请设置！");
            UIUtils.CheckError(_detailList.Count == 0, "请为商品组添加至少一个商品！");

            //判断有无重复记录
            for (int i = 0; i < _detailList.Count; i++) 
            {
                // Each pair of rows is compared once by typeid. The first duplicate found is named
                // by its fullname, and the method returns without saving.
                for (int j = i + 1; j < _detailList.Count; j++)
                {
                    if (((IHashObject)_detailList[i])["typeid"].ToString() == ((IHashObject)_detailList[j])["typeid"].ToString())
                    {
                        MessageBox.Show("商品[" + ((IHashObject)_detailList[i])["fullname"].ToString() + "]重复，请先移除重复的商品后再保存！");
                        return;
                    }
                }
            }

            int groupid = Convert.ToInt16(Form.groupid.Value);
            // Save gets every row together with the group id and name; for any result other than
            // 0, Form.DoOk is not called.
            Service.Save(_detailList,groupid,_name, delegate(int result)
            {
                if (result == 0)
                {
                    Form.DoOk();
                }
            });

        }
        
    }
}
