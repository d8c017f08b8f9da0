/*
 * Edits price and discount settings for one product and sends them to the server in one call.
 * Initialize narrows the employee selector for join operators. doSave checks the handler and
 * product fields. It then collects rows from the price grid (modes "1" and "2") and from the
 * discount grid for the mode, and calls SavePriceSettings, whose result code either closes the
 * form or shows a message. The begin-edit handlers stop the operator cell from being edited when a
 * row has no source price type. For join operators, edits are also blocked while the first row is
 * selected and is "LSSJ1", and doCellRendering greys that same row. The drop-down change handlers
 * default a row's operator to "+" once a source is picked.
 */
namespace CarpaClient.PriceSet
{

    using Galbenia.Windows.Gaml;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Carpa.Net;
    using Carpa.Collections;
    using System.Collections;
    using System.Collections.Generic;

    using CarpaServer.PriceSet.Proxy;
    using CarpaClient.Common;

    public class UCreatePriceAction : PageAction<UCreatePriceForm, UCreatePriceServiceProxy>
    {
        public UCreatePriceAction()
        {
        }

        public UCreatePriceAction(UCreatePriceForm form) : base(form)
        {
        }

        protected override UCreatePriceForm CreateForm()
        {
            return GamlReader.LoadForm<UCreatePriceForm>("PriceSet/UCreatePrice.gaml");
        }


        public override void Initialize()
        {
            base.Initialize();

           // For join operators, the employee selector gets parent id "00000" plus a SQL where
           // fragment. The fragment keeps only employees whose branchid appears in
           // FN_GetPowerRangeBCList for the current user id.
           if(AppUtils.IsJmOperator)
           {
               CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(this.Form.Employee, "00000");
               CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(this.Form.Employee, string.Format("and  (branchid in (select branchid from FN_GetPowerRangeBCList('{0}','00000')))", AppUtils.UserID));

           }

              // bdisplaystop = 0 is set for every operator, not only join operators.
              this.Form.Employee.SelectorPageParams["bdisplaystop"] = 0;
        }

        //获取价格表列表
        private IList GetGridPrice(string mode, IHashObject data, IList listData)
        {
            // Header values come from the form data and are copied into every row. One row is
            // appended to the caller's listData for each grid item that has a pricevalue, and the
            // same list is returned. Mode "1" reads priceGrid and "2" reads priceBuyGrid; any
            // other mode leaves the source list empty, so nothing is added.
            string ptypeid = data.GetValue<string>("ptypeid");
            string etypeid = data.GetValue<string>("etypeid");
            string editdate = data.GetValue<string>("editdate");
            string remark = "物价生成";
            int type = 1;

            IList listdata = new HashObjectList();

            switch(mode)
            {
                case "1":
                    listdata = this.Form.priceGrid.DataSource;
                    break;
                case "2":
                    listdata = this.Form.priceBuyGrid.DataSource;
                    break;
            }

          

            foreach (IHashObject item in listdata)
            {
                if (item.ContainsKey("pricevalue"))
                {
                    IHashObject row = new HashObject();
                    row["ptypeid"] = ptypeid;
                    row["etypeid"] = etypeid;
                    // editdate must be at least ten characters long; only its first ten are kept.
                    row["editdate"] = editdate.Substring(0, 10);
                    row["remark"] = remark;
                    row["type"] = type;

                    if (item.ContainsKey("seltypeid"))
                    {
                        row["seltypeid"] = item.GetValue<string>("seltypeid");
                    }
                    else
                    {
                        row["seltypeid"] = "";
                    }

                    // "copyprice" in seltypeid is replaced by the row's own pricetypeid.
                    if (row["seltypeid"].ToString() == "copyprice")
                    {
                        row["seltypeid"] = item.GetValue<string>("pricetypeid");
                    }

                    if (item.ContainsKey("operator"))
                    {
                        row["operator"] = item.GetValue<string>("operator");
                    }
                    else
                    {
                        row["operator"] = "";
                    }

                    // A row with no source price type always gets an empty operator, whatever the
                    // grid cell held.
                    if (row["seltypeid"].ToString() == "")
                    {
                        row["operator"] = "";
                    }


                    if (item.ContainsKey("pricevalue"))
                    {
                        row["pricevalue"] = item.GetValue<decimal>("pricevalue");
                    }
                    else
                    {
                        row["pricevalue"] = "";
                    }

                    row["pricetypeid"] = item.GetValue<string>("pricetypeid");
                    // The division check reads the operator from the built row, not the grid item.
                    // For example, operator "/" with pricevalue 0 is rejected with the item's
                    // displayname. If seltypeid is empty, the operator was already cleared to "",
                    // so the same values pass.
                    if (item.ContainsKey("operator") && item.ContainsKey("pricevalue"))
                    {
                        string op= row["operator"].ToString();
                        decimal pricevalue = item.GetValue<decimal>("pricevalue");
                        if ((op == "/") && (pricevalue == 0))
                        {
                            string Msg;
                            Msg = item.GetValue<string>("displayname");
                            Msg = Msg + "的公式你选择的是/号，分母不能为0";
                            UIUtils.CheckError(true, Msg);
                        }
                    }

                    // Rows go into the shared list, so in doSave all price rows come before the
                    // discount rows.
                    listData.Add(row);
                }
            }
            return listData;
        }

        //获取折扣表
        private IList GetGridDis(string mode, IHashObject data, IList listData)
        {
            // Same row-building rules as GetGridPrice, with a different grid per mode: "1"
            // discountGrid, "2" discountBuyGrid, "3" discountEmporiumGrid.
            string discode = data.GetValue<string>("ptypeid");
            string postman = data.GetValue<string>("etypeid");
            string discdate = data.GetValue<string>("editdate");
            string remark = "物价生成";
            int type = 1;


            IList listdata = new HashObjectList();

            switch (mode)
            { 
                case "1":
                    listdata = this.Form.discountGrid.DataSource;
                    break;
                case "2":
                    listdata = this.Form.discountBuyGrid.DataSource;
                    break;
                case "3":
                    listdata = this.Form.discountEmporiumGrid.DataSource;
            
                    break;
            
            }
            
            foreach (IHashObject item in listdata)
            {
                if (item.ContainsKey("pricevalue"))
                {
                    IHashObject row = new HashObject();
                    row["ptypeid"] = discode;
                    row["etypeid"] = postman;
                    row["editdate"] = discdate.Substring(0, 10);
                    row["remark"] = remark;
                    row["type"] = type;

                    if (item.ContainsKey("seltypeid"))
                    {
                        row["seltypeid"] = item.GetValue<string>("seltypeid");
                    }
                    else
                    {
                        row["seltypeid"] = "";
                    }

                    if (row["seltypeid"].ToString() == "copyprice")
                    {
                        row["seltypeid"] = item.GetValue<string>("pricetypeid");
                    }

                    if (item.ContainsKey("operator"))
                    {
                        row["operator"] = item.GetValue<string>("operator");
                    }
                    else
                    {
                        row["operator"] = "";
                    }

                    if (row["seltypeid"].ToString() == "")
                    {
                        row["operator"] = "";
                    }

                    if (item.ContainsKey("pricevalue"))
                    {
                        row["pricevalue"] = item.GetValue<decimal>("pricevalue");
                    }
                    else
                    {
                        row["pricevalue"] = "";
                    }

                    row["pricetypeid"] = item.GetValue<string>("pricetypeid");
                    if (item.ContainsKey("operator") && item.ContainsKey("pricevalue"))
                    {
                        string op = row["operator"].ToString();
                        decimal pricevalue = item.GetValue<decimal>("pricevalue");
                        if ((op == "/") && (pricevalue == 0))
                        {
                            string Msg;
                            Msg = item.GetValue<string>("displayname");
                            Msg = Msg + "的公式你选择的是/号，分母不能为0";
                            UIUtils.CheckError(true, Msg);
                        }
                    }

                    // Discount values also have an upper bound here: 100 is accepted and 100.5 is
                    // rejected. There is no lower bound check on the client.
                    if (item.ContainsKey("pricevalue"))
                    {
                        decimal pricevalue = item.GetValue<decimal>("pricevalue");
                        if (pricevalue>100)
                        {
                            string Msg;
                            Msg = item.GetValue<string>("displayname");
                            Msg = Msg + "的值，不能大于100";
                            UIUtils.CheckError(true, Msg);
                        }
                    }

                    listData.Add(row);
                }
            }
            return listData;
        }

        internal void doSave(object sender, System.EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            // Only an empty string is rejected for etypeid and ptypeid here.
            UIUtils.CheckError(data.GetValue<string>("etypeid") == "", "经手人不能为空");
            UIUtils.CheckError(data.GetValue<string>("ptypeid") == "", "商品不能为空");


            IList listData = new HashObjectList();

            // Mode "3" collects discount rows only; the other modes collect price rows first, then
            // discount rows, into the same list.
            if (data["mode"].ToString() != "3")
            {
                listData = GetGridPrice(data["mode"].ToString(), data, listData);
            }
            listData = GetGridDis(data["mode"].ToString(), data, listData);

            // With no rows to send, the method returns quietly and the server is never called.
            if (listData.Count == 0)
            {
                return;
            }
            // The word chosen here appears only in the -5 message: discount for modes "1" and "2",
            // commission rate for mode "3".
            string msg = "折扣";
            if (data["mode"].ToString() == "3")
            {
                msg = "抽成率";
            }
            
            this.Service.SavePriceSettings
                (
                listData,
                delegate(int result)
                {
                    // 0 closes the form through DoOk. -1, -3, -4 and -5 each show their own
                    // message and leave the form open. Any other code returns without a message.
                    if (result == 0)//保存成功
                    {
                        this.Form.DoOk();
                    }
                    else if (result == -1)
                    {
                        MessageBox.Show("修改的值小于0或大于999999");
                    }
                    else if (result == -3)
                    {
                        MessageBox.Show("对不起，保存不成功，请稍后再试");
                    }
                    else if (result == -4)//修改后的价格必须>=0
                    {
                        MessageBox.Show("修改后的价格必须>=0，请重新设置");
                    }
                    else if (result == -5)//折扣率介于0到100
                    {
                        MessageBox.Show("修改后的" + msg + "必须介于0到100之间，请重新设置");
                    }
                    else
                    {
                        return;
                    }
                   
                   
                }
                );

        }

        /// <summary>
        /// The operator cell cannot be edited on a row with an empty seltypeid. For join operators,
        /// any cell edit is cancelled while the grid's selected row is row 0 and row 0's
        /// pricetypeid is "LSSJ1", compared case-insensitively through ToUpper.
        /// </summary>
        internal void Changeprice(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject data = e.RowData as IHashObject;
            if (data.GetValue<string>("seltypeid") == "" && e.Column.DataField == "operator")
            {
                e.Cancel = true;
            }
           //如果传入为机构操作员，和固定价为成本价，则不可修改
            if (AppUtils.IsJmOperator)
            {
                DataGrid grid = sender as DataGrid;

                if ((grid.SelectedRowIndex == 0) && (grid.GetRowData(0).GetValue<string>("pricetypeid").ToUpper() == "LSSJ1"))
                {
                    e.Cancel = true;
                }

            }
        }

        /// <summary>
        /// Applies only the operator rule from Changeprice, with no join-operator row lock.
        /// </summary>
        internal void Changeprice1(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject data = e.RowData as IHashObject;
            if (data.GetValue<string>("seltypeid") == "" && e.Column.DataField == "operator")
            {
                e.Cancel = true;
            }

        }

        /// <summary>
        /// Picking a non-empty source in priceGrid sets the selected row's operator to "+", so the
        /// row gets a usable formula. Clearing the source leaves the operator alone here;
        /// GetGridPrice clears it on save.
        /// </summary>
        internal void DropDownChang(object sender, ColumnChangeEventArgs e)
        {
            if (e.Value.ToString() != "")
            {
                IHashObject dataRow = this.Form.priceGrid.SelectedRowData;
                dataRow["operator"] = "+";
                this.Form.priceGrid.ModifySelectedRowData(dataRow);
            }
        } 

        /// <summary>
        /// Same "+" default for the selected row of discountGrid.
        /// </summary>
        internal void DropDownChang1(object sender, ColumnChangeEventArgs e)
        {
            if (e.Value.ToString() != "")
            {
                IHashObject dataRow = this.Form.discountGrid.SelectedRowData;
                dataRow["operator"] = "+";
                this.Form.discountGrid.ModifySelectedRowData(dataRow);
            }
        }

        /// <summary>
        /// Same "+" default for the selected row of priceBuyGrid.
        /// </summary>
        internal void DropDownChangBuy(object sender, ColumnChangeEventArgs e)
        {
            if (e.Value.ToString() != "")
            {
                IHashObject dataRow = this.Form.priceBuyGrid.SelectedRowData;
                dataRow["operator"] = "+";
                this.Form.priceBuyGrid.ModifySelectedRowData(dataRow);
            }
        }

        /// <summary>
        /// Same "+" default for the selected row of discountBuyGrid.
        /// </summary>
        internal void DropDownChangBuy1(object sender, ColumnChangeEventArgs e)
        {
            if (e.Value.ToString() != "")
            {
                IHashObject dataRow = this.Form.discountBuyGrid.SelectedRowData;
                dataRow["operator"] = "+";
                this.Form.discountBuyGrid.ModifySelectedRowData(dataRow);
            }
        }


        /// <summary>
        /// Same "+" default for the selected row of discountEmporiumGrid.
        /// </summary>
        internal void DropDownChangEmporium1(object sender, ColumnChangeEventArgs e)
        {
            if (e.Value.ToString() != "")
            {
                IHashObject dataRow = this.Form.discountEmporiumGrid.SelectedRowData;
                dataRow["operator"] = "+";
                this.Form.discountEmporiumGrid.ModifySelectedRowData(dataRow);
            }
        }

        /// <summary>
        /// Greys row 0 when it is "LSSJ1" for join operators, the same row Changeprice locks. This
        /// handler tests the rendered row's own index, while Changeprice tests the selected index.
        /// </summary>
        internal void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            //如果传入为机构操作员，和固定价为成本价，把背景调灰
            if (AppUtils.IsJmOperator)
            {
                if ( (e.RowIndex == 0)&& (e.RowData.GetValue<string>("pricetypeid").ToUpper() == "LSSJ1"))
                {
                    e.BackColor = "#cccccc";
                }
               
            }
        }
    }
}
