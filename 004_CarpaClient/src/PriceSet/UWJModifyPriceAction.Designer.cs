namespace CarpaClient.PriceSet
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient.PriceSet;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Controls;

    /// <summary>
    /// 价格折扣责任人录入行为类
    /// </summary>
    public class UWJModifyPriceAction : PageAction<UWJModifyPriceForm, CarpaServer.PriceSet.Proxy.UWJModifyPriceServiceProxy>
    {

        /// <summary>
        /// Initialize方法。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            CarpaClient.Selector.SelectorUtils.SetSelectorReturnEvent(this.Form.sPtype, new CarpaClient.Selector.SelectorAfterSelected(this.readsource));
            if (AppUtils.IsJmOperator)
            {
                CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(this.Form.Employee, "00000");
                CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(this.Form.Employee, string.Format("and  (branchid in (select branchid from FN_GetPowerRangeBCList('{0}','00000')))", Convert.ToString((object)AppUtils.UserID).Replace("'", "''")));
            }
            this.Form.Employee.SelectorPageParams["bdisplaystop"] = 0;
        }

        #region Handle Events                                  // 处理事件

        internal void doChangeDis(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {

            if (Convert.ToDecimal(e.Value) > 100)
            {
                string mode = ServerContext["mode"].ToString();
                string strTip = "折扣";
                if (mode == "3")
                    strTip = "抽成率";


                e.Value = "100";
                Galbenia.Windows.Common.MessageBox.Show(strTip + "不能大于100");
            }
        }

        internal void doSaveAgain(object sender, EventArgs e)
        {
            string mode = ServerContext["mode"].ToString();
            IHashObject hashPriceSet = Form.SaveData();
            IList priceds = null;
            IList discountds = null;
            switch (mode)
            {
                case "1":
                    priceds = this.Form.priceGrid.DataSource;
                    discountds = this.Form.discountGrid.DataSource;
                    break;
                case "2":
                    priceds = this.Form.priceBuyGrid.DataSource;
                    discountds = this.Form.discountBuyGrid.DataSource;
                    break;
                case "3":
                    priceds = null;
                    discountds = this.Form.discountEmporiumGrid.DataSource;
                    break;
            }
            IList changeds = new HashObjectList();
            Galbenia.Windows.Common.UIUtils.CheckError(hashPriceSet.GetValue<string>("etypeid") == "", "经手人不能为空");
            Galbenia.Windows.Common.UIUtils.CheckError(hashPriceSet.GetValue<string>("ptypeid") == "", "商品不能为空");
            if (priceds != null)
            {
                for (int i = 0; i < priceds.Count; i++)
                {
                    IHashObject hashChanged = (HashObject)priceds[i];
                    if (hashChanged["price"] == null)
                    {
                        hashChanged["price"] = 0;
                    }
                    else
                    {
                        if (Convert.ToDecimal(hashChanged["price"].ToString()) >= 1000000)
                        {
                            string errString = hashChanged.GetValue<string>("displayname");
                            errString += "的值，不能大于等于1000000";
                            Galbenia.Windows.Common.UIUtils.CheckError(true, errString);

                        }
                    }
                    if (!double.Parse(hashChanged["price"].ToString()).Equals(double.Parse(hashChanged["hideprice"].ToString())))
                    {
                        changeds.Add(hashChanged);
                    }
                }
            }


            for (int i = 0; i < discountds.Count; i++)
            {
                IHashObject hashChanged = (HashObject)discountds[i];
                switch (mode)
                {
                    case "1":
                        if (hashChanged["price"] == null)
                        {
                            hashChanged["price"] = 100;

                        }
                        break;
                    case "2":
                        if (hashChanged["price"] == null)
                        {
                            hashChanged["price"] = 100;

                        }
                        break;
                    case "3":
                        if (hashChanged["price"] == null)
                        {
                            hashChanged["price"] = 0;

                        }
                        break;
                }
                if (!double.Parse(hashChanged["price"].ToString()).Equals(double.Parse(hashChanged["hideprice"].ToString())))
                {
                    changeds.Add(hashChanged);
                }


            }
            this.Service.SavePriceSettings(hashPriceSet, changeds, result =>
            {

                if (result == 0)
                {
                    Galbenia.Windows.Common.MessageBox.Show("保存成功");
                }

            }
                );
        }
        internal void doSave(object sender, EventArgs e)
        {
            string mode = ServerContext["mode"].ToString();
            IHashObject hashPriceSet = Form.SaveData();
            IList priceds = null;
            IList discountds = null;
            switch (mode)
            {
                case "1":
                    priceds = this.Form.priceGrid.DataSource;
                    discountds = this.Form.discountGrid.DataSource;
                    break;
                case "2":
                    priceds = this.Form.priceBuyGrid.DataSource;
                    discountds = this.Form.discountBuyGrid.DataSource;
                    break;
                case "3":
                    priceds = null;
                    discountds = this.Form.discountEmporiumGrid.DataSource;
                    break;
            }
            IList changeds = new HashObjectList();
            Galbenia.Windows.Common.UIUtils.CheckError(hashPriceSet.GetValue<string>("etypeid") == "", "经手人不能为空");
            Galbenia.Windows.Common.UIUtils.CheckError(hashPriceSet.GetValue<string>("ptypeid") == "", "商品不能为空");
            if (priceds != null)
            {
                for (int i = 0; i < priceds.Count; i++)
                {
                    IHashObject hashChanged = (HashObject)priceds[i];
                    if (hashChanged["price"] == null)
                    {
                        hashChanged["price"] = 0;
                    }
                    else
                    {
                        if (Convert.ToDecimal(hashChanged["price"].ToString()) >= 1000000
                            || Convert.ToDouble(hashChanged["price"].ToString()) < 0
                            )
                        {
                            string errString = hashChanged.GetValue<string>("displayname");
                            errString += "的值，大于等于0并且小于100000";
                            Galbenia.Windows.Common.UIUtils.CheckError(true, errString);

                        }
                    }
                    if (!double.Parse(hashChanged["price"].ToString()).Equals(double.Parse(hashChanged["hideprice"].ToString())))
                    {
                        changeds.Add(hashChanged);
                    }
                }
            }


            for (int i = 0; i < discountds.Count; i++)
            {
                IHashObject hashChanged = (HashObject)discountds[i];
                switch (mode)
                {
                    case "1":
                        if (hashChanged["price"] == null)
                        {
                            hashChanged["price"] = 100;

                        }
                        break;
                    case "2":
                        if (hashChanged["price"] == null)
                        {
                            hashChanged["price"] = 100;

                        }
                        break;
                    case "3":
                        if (hashChanged["price"] == null)
                        {
                            hashChanged["price"] = 0;

                        }
                        break;
                }
                if (!double.Parse(hashChanged["price"].ToString()).Equals(double.Parse(hashChanged["hideprice"].ToString())))
                {
                    changeds.Add(hashChanged);
                }


            }
            this.Service.SavePriceSettings(hashPriceSet, changeds, result =>
            {

                if (result == 0)
                {
                    Form.DoOk();

                }

            }
                );
        }

        internal void doCellIsReadOnly(object sender, Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs e)
        {
            if (AppUtils.IsJmOperator)
            {
                Galbenia.Windows.Controls.DataGrid datagrid = sender as Galbenia.Windows.Controls.DataGrid;
                if (datagrid.SelectedRowIndex == 0)
                {
                    if (datagrid.SelectedRowData.GetValue<string>("pricetypeid","").ToUpper() == "LSSJ1" )
                    {
                        if (e.Column.DataField == "price")
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        internal void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            if (AppUtils.IsJmOperator)
            {
                if (e.RowIndex == 0)
                {
                    if (e.RowData.GetValue<string>("pricetypeid", "").ToUpper() == "LSSJ1")
                    {
                        if (e.Column.DataField == "price")
                        {
                            e.BackColor = "#cccccc";
                        }
                    }
                }
            }
        }

        #endregion
        internal void readsource(object sender, EventArgs e,IHashObject selecteddata)
        {

            IList  strFrom = selecteddata.GetValue<IList>("returndata");
            if (strFrom == null || strFrom.Count == 0) return;

            string strReturn = ((IHashObject)strFrom[0]).GetValue<string>(selecteddata.GetValue<string>("typeidfield"));



            string mode = PageParams["mode"].ToString();

            Service.GetNewDataSource(strReturn, mode, result =>
                {
                    switch (mode)
                    {
                        case "1":
                            this.Form.priceGrid.Refresh(result.GetValue<IList>("priceDataSource"));
                            this.Form.discountGrid.Refresh(result.GetValue<IList>("discountDataSource"));
                            break;
                        case "2":
                            this.Form.priceBuyGrid.Refresh(result.GetValue<IList>("priceDataSource"));
                            this.Form.discountBuyGrid.Refresh(result.GetValue<IList>("discountDataSource"));
                            break;

                        case "3":
                            this.Form.discountEmporiumGrid.Refresh(result.GetValue<IList>("discountDataSource"));
                            break;
                    }
                });
        }


        #region Constructors                                    // 构造方法

        /// <summary>
        /// 初始化 UWJModifyPriceAction 类的新实例。
        /// </summary>
        public UWJModifyPriceAction(UWJModifyPriceForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 初始化 UWJModifyPriceAction 类的新实例。
        /// </summary>
        public UWJModifyPriceAction()
        {
        }

        #endregion

        #region Create Form                                     // 创建窗体

        /// <summary>
        /// 创建窗体。
        /// </summary>
        /// <returns>创建的窗体对象。</returns>
        protected override UWJModifyPriceForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UWJModifyPriceForm>("PriceSet/UWJModifyPrice.gaml");
        }
        #endregion
    }
}
