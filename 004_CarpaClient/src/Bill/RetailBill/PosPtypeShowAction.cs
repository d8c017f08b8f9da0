/*
 * Drives a form that lists promotion gift rows for the user to pick from. The caller must set
 * gridDataSource before Initialize runs. Initialize then checks every row, fills in each row's
 * unit name and binds the rows to the grid. It then shows the sum of promoaddtotal over the
 * checked rows. FormLoading adds the grid columns, plus one extra base-info column when
 * TraDevVersion is 4. Toggling a row's check recomputes the total, and DoOK hands control to the
 * form's own DoOk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.RetailBill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
namespace CarpaClient.Bill.RetailBill
{
    /// <summary>
    /// 促销赠送品选择
    /// </summary>
    [GamlType]
    public class PosPtypeShowAction : PageAction<PosPtypeShowForm,PosPtypeShowServiceProxy>
    {
        /// <summary>
        /// This must be assigned before Initialize, because SetSelectAll enumerates it directly and
        /// casts each element to IHashObject.
        /// </summary>
        public IList gridDataSource { get; set; }
        public RetailBillAction retailBillAction { get; set; }
        public PosPtypeShowAction(PosPtypeShowForm form)
            : base(form)
        {
        }

        public PosPtypeShowAction()
            : base()
        {
        }

        protected override PosPtypeShowForm CreateForm()
        {
            return GamlReader.LoadForm<PosPtypeShowForm>("Bill/RetailBill/PosPtypeShow.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            SetSelectAll();
        }

        /// <summary>
        /// 选中所有行
        /// </summary>
        private void SetSelectAll()
        {
            // Every row starts checked. Its displayed unit name is looked up from its ptypeid and
            // its integer unit number.
            foreach (IHashObject row in gridDataSource)
            {
                row["checked"] = true;
                row["unitname"] = ClientBillUtils.GetUnitBaseInfo("name", row.GetValue<string>("ptypeid"), row.GetValue<int>("unit"));
            }
            Form.grid.DataSourceOrdered = true;
            Form.grid.DataSource = gridDataSource;
            CalTotal();
        }
        /// <summary>
        /// 行合计 费用合计
        /// </summary>
        private void CalTotal()
        {
            decimal addtotal = 0;
            // The total is read back from the grid's SaveData rows rather than from
            // gridDataSource, so it reflects the grid's current row values.
            IList rows = Form.grid.SaveData();
            foreach (IHashObject r in rows)
            {
                // A row with no checked value counts as unchecked. For example, if two rows have
                // promoaddtotal 5 and 3 and only the first is checked, AddTotal shows the
                // formatted 5.
                if (r.GetValue<bool>("checked", false))
                {
                    addtotal += r.GetValue<decimal>("promoaddtotal");
                }
            }
            Form.AddTotal.Text = CarpaClient.FormatData.FormatTotal(addtotal).ToString();
        }
        internal void DoDoubleClick(object sender, EventArgs e)
        {

        }

        internal void DoOK(object sender, EventArgs e)
        {
            Form.DoOk();
        }

        internal void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {

        }

        internal void DoMultChange(object sender, ColumnChangeEventArgs e)
        {
            // The handler works on the selected row only. With no selection it returns without
            // recomputing the total.
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            // The flag is written back with the value it was read as, so a missing flag becomes an
            // explicit false before the row is pushed back to the grid.
            if (row.GetValue<bool>("checked", false))
            {
                row["checked"] = true;
            }
            else
            {
                row["checked"] = false;
            }
            Form.grid.ModifySelectedRowData(row);
            CalTotal();
        }

        //设置是否启用柜位的动态显示
       internal void FormLoading(object sender, EventArgs e)
       {
           // Only under TraDevVersion 4 is an extra column added ahead of the fixed columns. Its
           // two captions are built from KwTypeName, so a name X gives "X编码,X全名".
           if (CarpaClient.SysData.TraDevVersion == 4)
           {
               string disableCaptions = string.Format("{0}编码,{0}全名", CarpaClient.SysData.KwTypeName);

               Form.grid.Columns.Add(KwtypeXWBaseInfoColumn(disableCaptions, "kwusercode,kwfullname", "", true));
           }
           Form.grid.Columns.Add(HHColumn.TextColumn("单位", "unitname", true, true));
           Form.grid.Columns.Add(HHColumn.TotalColumn("加值额", "promoaddtotal", true, true));
           Form.grid.Columns.Add(HHColumn.QtyColumn("赠送数量", "promoqty", true, true));
           Form.grid.Columns.Add(HHColumn.TextColumn("促销单名称", "billname", true, true));
           Form.grid.Columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));

        }
       /// <summary>
       /// 返回柜位列(目前调价单里的商品信息存在转出柜位)
       /// </summary>
       private Column KwtypeXWBaseInfoColumn(string disableCaptions = "",
           string displayFields = "kwusercode,kwfullname",
           string disableFields = "", bool isReadOnly = true)
       {
           // The column binds to kwtypeid with type name kwtype. The parameter named
           // disableCaptions is what becomes DisplayCaptions, while disableFields is passed as
           // DisableFields.
           return new XWBaseInfoColumn()
           {
               TypeName = "kwtype",
               DataField = "kwtypeid",
               DisplayFields = displayFields,
               DisableFields = disableFields,
               DisplayCaptions = disableCaptions,
               IsReadOnly = isReadOnly,
               AllowExpand = true,
           };
       }
    }
}
