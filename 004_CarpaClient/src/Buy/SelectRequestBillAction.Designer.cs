using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer;
using CarpaClient.Common;
using CarpaClient.Vch;
using CommonAttribute;

namespace CarpaClient.Buy
{
	/// <summary>
    /// 请购单形成
	/// </summary>
    [ExtendMapAttribute]
    public class SelectRequestBillAction : PageAction<SelectRequestBillForm, CarpaServer.Buy.Proxy.SelectRequestBillServiceProxy>
    {
        private GoodsBillUI pack;
        public GoodsBillUI Pack
        {
            get
            {
                if (pack == null)
                    pack = new GoodsBillUI(this.Form);
                return pack;
            }
        }
        public string strBillIds = string.Empty;
        public IHashObject returndata = new HashObject();

        #region override method
        /// <summary>
        /// 显示表达式
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Form.stypeFullName.IsVisible = SysData.IfSType;
            this.Form.grid1.FindColumn("stypeid").IsVisible = SysData.IfSType;
            this.Form.grid1.Columns["stypeid"].IsVisible = SysData.IfSType;
            ((BGTypeSelector)this.Form.Btype.Selector).Pack = Pack;

            MultiSelectColumn column = this.Form.grid1.FindColumn("indexcheck") as MultiSelectColumn;
            //屏蔽全选事件
            column.AfterToggleSelectAll += new EventHandler<MultiSelectColumnAfterToggleSelectAllEventArgs>(column_AfterToggleSelectAll);
            //半选事件
            column.BeforeToggleSelectAll += new EventHandler<MultiSelectColumnBeforeToggleSelectAllEventArgs>(column_BeforeToggleSelectAll);
        }

        

        public void column_BeforeToggleSelectAll(object sender, MultiSelectColumnBeforeToggleSelectAllEventArgs e)
        {
            (sender as MultiSelectColumn).Change -= new System.EventHandler<ColumnChangeEventArgs>(doChkChecked);
        }

        public void column_AfterToggleSelectAll(object sender, MultiSelectColumnAfterToggleSelectAllEventArgs e)
        {
            System.Text.StringBuilder bilds = new System.Text.StringBuilder("");
            System.Collections.IList rowSelect = (System.Collections.IList)this.Form.grid1.SelectedItems;
            foreach (IHashObject item in rowSelect)
            {
                if (bilds.ToString() == "")
                {
                    bilds.Append(item.GetValue<string>("billnumberid"));
                }
                else
                {
                    bilds.Append("," + item.GetValue<string>("billnumberid"));
                }
            }
            strBillIds = bilds.ToString();

            HashObject queryParms = new HashObject();
            queryParms.Add("nbillids", strBillIds);
            //请购日期
            queryParms.Add("requestdate", this.Form.RequestDate.Value == null ? "" : Convert.ToDateTime(this.Form.RequestDate.Value).ToString("yyyy-MM-dd"));
            //往来单位
            queryParms.Add("dealbtypeid", this.Form.Btype.Value);
            this.Form.grid2.Pager.Refresh(queryParms);
            (sender as MultiSelectColumn).Change += new System.EventHandler<ColumnChangeEventArgs>(doChkChecked);
        }
        public void doGridAfterDataBind(object sender, System.EventArgs e)
        {
            strBillIds = "";
            HashObject queryParms = new HashObject();
            queryParms.Add("nbillids", strBillIds);
            //请购日期
            queryParms.Add("requestdate", this.Form.RequestDate.Value == null ? "" : Convert.ToDateTime(this.Form.RequestDate.Value).ToString("yyyy-MM-dd"));
            //往来单位
            queryParms.Add("dealbtypeid", this.Form.Btype.Value);
            try
            {
                this.Form.grid2.Pager.Refresh(queryParms);
            }
            catch { }
        }
        public void doChkChecked(object sender, ColumnChangeEventArgs e)
        {
            if (this.Form.grid2.Pager.IsLoading)
            {
                e.Value = e.OldValue;
                return;
            }
            CheckedData(e.RowData);
        }
        //记录选中的单据ID值
        private void CheckedData(IHashObject row)
        {
            int i = 0;
            string str = "";

            if (row == null)
                return;

            if (row.GetValue<bool>("indexcheck") == true)
            {
                if (strBillIds != "")
                    strBillIds = strBillIds + "," + row["billnumberid"].ToString();
                else
                    strBillIds = row["billnumberid"].ToString();
            }
            else
            {
                //去除取消选中的ID
                string[] arr = strBillIds.Split(',');
                for (i = 0; i < arr.Length; i++)
                {
                    if (arr[i] != "")
                    {
                        if (arr[i] != row["billnumberid"].ToString())
                        {
                            if (str != "")
                            {
                                str = str + "," + arr[i];
                            }
                            else
                            {
                                str = arr[i];
                            }
                        }
                    }
                }
                strBillIds = str;
            }

            HashObject queryParms = new HashObject();
            queryParms.Add("nbillids", strBillIds);
            //请购日期
            queryParms.Add("requestdate", this.Form.RequestDate.Value == null ? "" : Convert.ToDateTime(this.Form.RequestDate.Value).ToString("yyyy-MM-dd"));
            //往来单位
            queryParms.Add("dealbtypeid", this.Form.Btype.Value);
            this.Form.grid2.Pager.Refresh(queryParms);

        }

        public void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            System.Collections.IList rowSelect = (System.Collections.IList)this.Form.grid2.SelectedItems;
            IHashObject rowRef = e.RowData as IHashObject;
            //控制最多只能选中150行记录
            if (rowRef.GetValue<bool>("selected") == true)
            {
                if (rowSelect.Count > 150)
                {
                    e.Cancel = true;
                    MessageBox.Show("选中后单据超过了150行，请确认！");
                    return;
                }
            }
        }

        /// <summary>
        /// 查询按钮点击事件
        /// </summary>
        public void doQuery(object sender, System.EventArgs e)
        {
            IHashObject queryParms = this.Form.SaveData(false, true);
            //请购日期
            queryParms["requestdate"] = this.Form.RequestDate.Value == null ? "" : Convert.ToDateTime(this.Form.RequestDate.Value).ToString("yyyy-MM-dd");
            //往来单位
            queryParms["dealbtypeid"] = this.Form.Btype.Value;

            this.Form.grid1.Pager.Refresh(queryParms);
            IHashObject queryParms1 = this.Form.grid2.Pager.QueryParams.Clone();
            queryParms1["billtype"] = this.Form.BillType.Value;
            queryParms1["isdraft"] = -1;//多板块请购单
            queryParms1["nbillids"] = "-1";
            strBillIds = "";

            this.Form.grid2.Pager.Refresh(queryParms1);
        }
        /// <summary>
        /// 确认按钮点击事件
        /// </summary>
        public void doConfirm(object sender, System.EventArgs e)
        {
            UIUtils.CheckError(UserConfig.QGCtrl, "当前为严格控制，不能直接调请购单！");
            System.Collections.IList rowSelect = (System.Collections.IList)this.Form.grid2.SelectedItems;
            UIUtils.CheckError(rowSelect.Count <= 0, "请选择明细!");
            for (int i = 0; i < rowSelect.Count; i++)
            {
                IHashObject rowref = (IHashObject)rowSelect[i];
                rowref["isrequest"] = 1;
                rowref["rebillcode"] = this.Form.grid1.SelectedRowData.GetValue<string>("billcode");
            }
            this.Form.SelectedItems.Value = rowSelect;
            returndata = this.Form.grid1.SelectedRowData;
            this.Form.DoOk();
        }
        /// <summary>
        /// 窗口加载完成,设置显示
        /// </summary>
        public void doFormLoaded(object sender, System.EventArgs e)
        {
            //库存分类
            this.Form.stypeFullName.Value = this.PageParams["stypeid"].ToString();
            this.Form.stypeFullName.Text = this.Form.sfullname.Value.ToString();

            //往来单位
            this.Form.Btype.Value = this.PageParams["btypeid"];
            this.Form.Btype.Text = this.PageParams["bfullname"].ToString();
        }
        #endregion

        public SelectRequestBillAction(SelectRequestBillForm form)
            : base(form)
        {
        }

        public SelectRequestBillAction()
        {
        }

        protected override SelectRequestBillForm CreateForm()
        {
            return GamlReader.LoadForm<SelectRequestBillForm>("Buy/SelectRequestBill.gaml");
        }
    }
}
