/*
 * Handles VIP point processing. A card is picked through the vipno selector or read from a card
 * reader. Either way, the holder, total points, unprocessed points and the card type's processing
 * base are filled in. Gift goods are chosen into Gridptype through a column selector, and quantity
 * edits are clamped by doqtychange. doConfirm checks the points and the gift rows, then sends the
 * form data plus the grid list to SaveIntgeral. It maps the returned code to a message; on 0 it
 * closes or clears the form, depending on the "billopen" context value.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Selector;
using CarpaServer.Vip.Proxy;
namespace CarpaClient.Vip
{
    public class ZalbenixDealPointAction : PageAction<ZalbenixDealPointForm, ZalbenixDealPointServiceProxy>
	{
		public override void Initialize() 
		{
			base.Initialize();
            if (AppUtils.IsJmOperator)
            {
                // Cards are limited to those whose ValidDate is today or later. For this operator
                // type, the card type must also belong to the current branch, whose id passes
                // through SqlText before being concatenated.
                SelectorUtils.SetSelectorSqlForWhere(Form.vipno, " AND  DATEDIFF( DAY , getdate() , ValidDate ) >= 0 and CardTypeID IN (SELECT OrderID FROM  VipCardTypes WHERE BranchID='" + SqlText(AppUtils.branchid) + "'  ) ");
            }
            else
            {
                // Otherwise the card type must be bound to a branch in the user's power range from
                // FN_GetPowerRangeBCList, and its BranchID must start with '00001'.
                SelectorUtils.SetSelectorSqlForWhere(Form.vipno, " AND  DATEDIFF( DAY , getdate() , ValidDate ) >= 0 and EXISTS (SELECT B.OrderID FROM VipCardTypes B INNER JOIN VipCardbound C ON C.CardTypeId = B.OrderID INNER JOIN FN_GetPowerRangeBCList('" + SqlText(AppUtils.UserID) +"','') D  ON D.branchid = C.BranchId WHERE B.BranchID LIKE '00001%' AND C.CardTypeID = A.CardTypeID )");//编辑Vipno选择
            }
            (Form.vipno.Selector as ReportSelector).AfterEnterPress = new SelectorAfterEnterPress(doVipSelectedPress);
            (Form.vipno.Selector as ReportSelector).AfterSelected = new SelectorAfterSelected(doVipSelectedPress);
            //赠送类型选择器
            (((Form.Gridptype.Columns["fullname"] as XWSelectorColumn).Selector) as ReportSelector).AfterEnterPress = new SelectorAfterEnterPress(doGridPtypeSelectedPress);
            (((Form.Gridptype.Columns["fullname"] as XWSelectorColumn).Selector) as ReportSelector).AfterSelected = new SelectorAfterSelected(doGridPtypeSelectedPress);
            (Form.Gridptype.Columns["fullname"] as XWSelectorColumn).SelectorPageParams["isquickquery"] = "1";
            // The read-card button is shown only when AppUtils.IsVipICCard is true.
            Form.btnLoad.IsVisible = AppUtils.IsVipICCard;
		}
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; a null value gives an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            string text = Convert.ToString(value);
            return text == null ? "" : text.Replace("'", "''");
        }
        internal void doGridPtypeSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            // Only a single-row pick is applied; zero or several returned rows leave the grid
            // unchanged.
            if (objReturn.GetValue<int>("returndatacount") != 1)
                return;

            IHashObject returnPType = objReturn.GetValue<IList>("returndata")[0] as IHashObject;

            XWGrid grid = (sender as XWSelectorEdit).Selector.OwningGrid as XWGrid;
            IHashObject row = grid.SelectedRowData as IHashObject;
            if (row == null)
                row = new HashObject();

            // The key and display column names come from the selector result itself. With no
            // selected row, a new HashObject holding typeid and fullname is written at
            // SelectedRowIndex.
            row["typeid"] = returnPType.GetValue<string>(objReturn["returndatafield"].ToString());
            row["fullname"] = returnPType.GetValue<string>(objReturn["returndisplayfield"].ToString());
            grid.ModifyRowData(grid.SelectedRowIndex, row, true);
        }
        internal void doVipSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if (objReturn == null)
                return;
            IList listReturn = objReturn.GetValue<IList>("returndata");
            string HolderId = "";
            string cardtypeid = "0";
            double allintegral = 0;
            double undointegral = 0;
            // Each returned row overwrites the values, so with several rows the last one wins. An
            // empty list leaves HolderId empty, both point values at 0 and cardtypeid as "0".
            foreach (IHashObject query in listReturn)
            {
                HolderId = query.GetValue<string>("holderid");
                allintegral = query.GetValue<double>("allintegral");
                undointegral = query.GetValue<double>("undointegral");
                cardtypeid = query.GetValue<string>("cardtypeid");
            }
            // The base arrives through a callback, so edBaseIntgeral may fill in after the fields
            // set below.
            Service.GetVipBase(cardtypeid, re =>
            {
                Form.edBaseIntgeral.Text = re;
            });
            Form.edHandID.Text = HolderId;
            Form.edallItegral.Text = allintegral.ToString();
            Form.spareItegral.Text = undointegral.ToString();
        }
        internal void dochange(object sender, ColumnChangeEventArgs e)
        {
            // Clearing the card number also clears the gift goods in the selected row. A null
            // value counts as cleared.
            if (e.Value == null || string.IsNullOrEmpty(e.Value.ToString()))//假如清空编号 则清空赠送商品
            {
                
                ((XWGrid)Form.Gridptype).ClearSelectedRowData();//清空选择中的数据
            }
             
        }
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject para = Form.SaveData();
            // Three checks guard the server call. The points to process must be above 0 and no
            // more than the unprocessed points, and the unprocessed points must reach the base.
            // For example, 50 unprocessed points against a base of 100 is refused even for a
            // request of 10.
            decimal edcurtegral = para.GetValue<decimal>("edcurtegral");
            decimal spareitegral = para.GetValue<decimal>("spareitegral");
            if (edcurtegral <= 0)
            {
                MessageBox.Show("本次处理积分必须大于0");
                return;
            }
            if (edcurtegral > spareitegral)
            {
                MessageBox.Show("本次处理积分不能大于未处理积分！");
                return;
            }
            if (spareitegral < para.GetValue<decimal>("edbaseintgeral"))
            {
                MessageBox.Show("未处理积分小于处理基数！");
                return;
            }
            IList para1 = ((XWGrid)Form.Gridptype).SaveData();
            bool flag = true;
            foreach (IHashObject item in para1)//验证赠送商品
            { 
            
            
                // A row with a typeid but no qty, or with a qty of 0 or less, fails the whole
                // list; rows without a typeid are not checked.
                if (item.ContainsKey("typeid") && !item.ContainsKey("qty"))
                {
                    flag = false;
                    break;
                }

                if (item.ContainsKey("typeid") && item.ContainsKey("qty") && Convert.ToDouble(item["qty"].ToString()) <= 0)
                {
                    flag = false;
                    break;
                }               
            }
            if (!flag)
            {
                MessageBox.Show("录入了商品，必须录入对应的数量，且数量不能为0");
                return;
            }
            para["Gridlist"] = para1;
            Service.AutoDisableOwningForm = true;
            Service.SaveIntgeral(para, re =>
            {
               
                // Codes other than those listed show no message and leave the form as it is.
                switch (re)
                {
                    #region re==0
                    case 0:
                        // With billopen "1", the form closes after the success message; otherwise
                        // the form and the gift grid are cleared for another entry.
                        if (((GamlContext)ServerContext)["billopen"].ToString() == "1")
                        {
                            MessageBox.Show("积分处理成功", () =>Form.DoOk());
                        }
                        else
                        {
                            Form.DataSource = null;
                            ((XWGrid)Form.Gridptype).DataSource = null;
                        }
                        break;
                    #endregion
                    case -1:
                        MessageBox.Show("数据库操作失败！");
                        break;
                    #region re=-2
                    case -2:
                        MessageBox.Show("处理积分大于未处理积分，请重新打开界面操作！");
                        break;
                    #endregion
                    #region re==-3
                    case -3:
                        MessageBox.Show("未处理积分小于处理基数，请重新打开界面操作!");
                        break;
                    #endregion
                    #region re==-4
                    case -4:
                        MessageBox.Show("赠送商品有错误");
                        break;
                    #endregion
                    case -9:
                        MessageBox.Show("您操作的VIP卡已过期，无法进行积分处理操作");
                        break;
                }
               
            });
          
        }
        internal void doqtychange(object sender, ColumnChangeEventArgs e)
        {
            if (e.Value != null)
            {
                string qtyL = e.Value.ToString();
                // Text longer than 8 characters becomes 0 before conversion, so "123456789" and
                // "1234.5678" both end as 0. Shorter values convert and are then clamped: "-5"
                // becomes 0, while "12.5" stays 12.5.
                if (qtyL.Length > 8)
                {
                    e.Value = 0;
                }
                decimal qty = 0;
                qty = Convert.ToDecimal(e.Value);
                if (qty < 0)
                {
                    qty = 0;
                }
                if (qty > 99999999)
                {
                    qty = 0;
                }
                e.Value = qty;
            }
        }
        /// <summary>
        /// 读取vip卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void btnLoadClick(object sender, EventArgs e)
        { 
            // An empty card code ends the handler silently. A card unknown to VipCardInfo, shown
            // by an empty cardid, gets an error message and changes no fields.
            string vipno = AppUtils.GetVipCardCode();
            if (string.IsNullOrEmpty(vipno))
                return;
            IHashObject hoCard = Service.VipCardInfo(vipno);
            string cardid = hoCard.GetValue<string>("cardid", "");
            if (string.IsNullOrEmpty(cardid))
            {
                MessageBox.Show("错误：不存在此卡！");
                return;
            }
            // Value and Text both take the read number, and the same fields as a selector pick are
            // filled. Missing keys fall back to defaults, and here cardtypeid defaults to empty
            // rather than "0".
            Form.vipno.Value = vipno;
            Form.vipno.Text = vipno;
            string HolderId = hoCard.GetValue<string>("holderid", "");
            double allintegral = hoCard.GetValue<double>("allintegral", 0);
            double undointegral = hoCard.GetValue<double>("undointegral", 0);
            string cardtypeid = hoCard.GetValue<string>("cardtypeid", "");
            Service.GetVipBase(cardtypeid, re =>
            {
                Form.edBaseIntgeral.Text = re;
               
            });
            Form.edHandID.Text = HolderId;
            Form.edallItegral.Text = allintegral.ToString();
            Form.spareItegral.Text = undointegral.ToString();
        }
        public ZalbenixDealPointAction(ZalbenixDealPointForm form)
            : base(form)
        {
        }

        public ZalbenixDealPointAction()
        {
        }

        protected override ZalbenixDealPointForm CreateForm()
        {
            return GamlReader.LoadForm<ZalbenixDealPointForm>("Vip/ZalbenixDealPoint.gaml");
        }
	}
}
