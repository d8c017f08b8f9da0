/*
 * Holds the state and the small handlers of a gift-promotion page that edits two grids. GridUp
 * holds upper rows and Grid holds lower rows. Rows in resultList are tied to an upper row by their
 * "upindex" value. Handlers that take a result code decide between saving (BeforeSaveBill, then
 * SaveToSettle), closing and refocusing. Handlers that take a parameter object update the
 * stop/resume status and labels. The rest move grid focus, filter row lists or prune context
 * menus.
 */
namespace CarpaClient.Bill.OtherBill
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Tc;
    using CarpaClient;
    using CarpaClient.Common;
    using GraspControls;
    using GraspControls.Tc;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using CarpaServer.Bill.OtherBill.Proxy;

    public partial class BillPosGiftPromoAction : PageAction<BillPosGiftPromoForm, BillPosGiftPromoServiceProxy>
    {
        private string auditid = "";
        private string unAuditid = "";
        private string stopID = "";
        private string unStopID = "";
        private IDictionary<int, string> PROMO_PATTERNS = new Dictionary<int, string>();
        private bool isCallend = true;
        private bool isFirstLoad = true;
        private bool isSaveUpIndex = true;
        /// <summary>
        /// Each entry carries an "upindex" that GetResultList matches against an upper-grid row
        /// index.
        /// </summary>
        private IHashObjectList resultList = new HashObjectList();
        /// <summary>
        /// This is a clone of the selector registered under these two keys, not the registered
        /// instance itself.
        /// </summary>
        private SelectorMode ptypeMode = GraspSelectorManager.FindSelector("ptype", "ptypemult").Clone();
        private IHashObjectList UpGridDataSet = new HashObjectList();
        private IHashObjectList GridDataSet = new HashObjectList();
        private IHashObject tmpGridData = new HashObject();
        private bool isWillDelete = true;
        /// <summary>
        /// Grid_RowEnterPress compares against a fixed index of 19 rather than reading
        /// downGridMaxRow.
        /// </summary>
        private int upGridMaxRow = 500;
        private int downGridMaxRow = 20;
        private int upnumber = 1;
        private string columnsDataFiled = string.Empty;
        public int PromoType = 2;

        public BillPosGiftPromoAction()
        {
        }

        public BillPosGiftPromoAction(BillPosGiftPromoForm form) : base(form)
        {
        }

        protected override BillPosGiftPromoForm CreateForm()
        {
            return GamlReader.LoadForm<BillPosGiftPromoForm>("Bill/OtherBill/BillPosGiftPromo.gaml");
        }

        internal void DoKtypeChange(object sender, EventArgs e)
        {
            // The tab is visible only while the second entry (index 1) is selected. saveTag is set
            // on every change, as DoVTypeChange also does.
            base.Form.TabKT.IsVisible = base.Form.Ktype.SelectedIndex == 1;
            this.saveTag = true;
        }

        internal void DoVTypeChange(object sender, EventArgs e)
        {
            base.Form.TabVT.IsVisible = base.Form.VType.SelectedIndex == 1;
            this.saveTag = true;
        }

        private void djz(int result)
        {
            // isKeyPressed is cleared before the result is checked, so it is reset even when
            // nothing is saved.
            this.isKeyPressed = false;
            // Results 1 and -1 do nothing. Any other value saves, but only if BeforeSaveBill
            // returns true.
            if ((result != 1) && (result != -1))
            {
                if (this.BeforeSaveBill())
                {
                    BusinessComm.WriteLog(base.Form.Title, "保存单据", "", 0);
                    this.SaveToSettle(false, true);
                }
            }
        }

        private void dka(IHashObject parm)
        {
            string str = string.Empty;
            int num = parm.GetValue<int>("value");
            // A value of 0 means success. Status becomes 1, and the label, name and button text
            // switch to the resume state.
            if (num == 0)
            {
                this.status = 1;
                base.Form.StopName.Label = "恢复人：";
                base.Form.StopName.Text = UserInfo.UserName;
                base.Form.Stop.Text = "终止";
            }
            else
            {
                // A message string is read only for -11. Any other nonzero value is passed on with
                // an empty string.
                if (num == -11)
                {
                    str = parm.GetValue<string>("@szstring", string.Empty);
                }
                AppUtilsClient.ShowFlowMessage(num, str);
            }
        }

        private void dkb(IHashObject parm)
        {
            // This mirrors dka with status 2. Here "@szstring" is passed for every nonzero value,
            // not only for -11.
            int num = parm.GetValue<int>("value");
            if (num == 0)
            {
                this.status = 2;
                base.Form.StopName.Label = "终止人：";
                base.Form.StopName.Text = UserInfo.UserName;
                base.Form.Stop.Text = "恢复";
            }
            else
            {
                AppUtilsClient.ShowFlowMessage(num, parm.GetValue<string>("@szstring", string.Empty));
            }
        }

        private void dkc()
        {
            // The form data is saved before focus moves. GridUp is focused last, so it ends up
            // holding focus.
            base.Form.SaveData();
            this.Grid.Focus();
            this.GridUp.Focus();
            // hasPressNextOrForward blocks a second navigation until dke or dkf clears it. This
            // method moves with 0 and dkd moves with 1.
            if (!this.hasPressNextOrForward)
            {
                this.hasPressNextOrForward = true;
                this.NextAndForwardBill(0);
            }
        }

        private void dkd()
        {
            base.Form.SaveData();
            this.Grid.Focus();
            this.GridUp.Focus();
            if (!this.hasPressNextOrForward)
            {
                this.hasPressNextOrForward = true;
                this.NextAndForwardBill(1);
            }
        }

        private void dke()
        {
            this.hasPressNextOrForward = false;
        }

        private void dkf()
        {
            this.hasPressNextOrForward = false;
        }

        private void dkg(int result)
        {
            // 0 saves with SaveToSettle(true, false), 1 closes the form, and any other value
            // returns focus to Ktype.
            if (result != 0)
            {
                if (result == 1)
                {
                    base.Form.Close(true);
                }
                else
                {
                    base.Form.Ktype.Focus(true);
                }
            }
            else if (this.BeforeSaveBill())
            {
                BusinessComm.WriteLog(base.Form.Title, "保存单据", "", 0);
                this.SaveToSettle(true, false);
            }
        }

        private void dkh()
        {
            this.GridUp.FocusSelectedRowColumn("qty");
        }

        private void dki()
        {
            this.GridUp.FocusSelectedRowColumn("comment");
        }

        internal void DoFormLoaded()
        {
            // The MonthWeek box enables both its day and its week inputs.
            base.Form.MonthDayValue.IsEnabled = base.Form.MonthDay.IsChecked;
            base.Form.MonthWeekValueDay.IsEnabled = base.Form.MonthWeek.IsChecked;
            base.Form.MonthWeekValueWeek.IsEnabled = base.Form.MonthWeek.IsChecked;
        }

        private void dkj()
        {
            base.Form.Grid.FocusSelectedRowColumn("kwusercode");
        }

        private void dkk()
        {
            base.Form.Grid.FocusSelectedRowColumn("addtotal");
        }

        private void dkl()
        {
            base.Form.Grid.FocusSelectedRowColumn("addtotal");
        }

        private void dkm()
        {
            base.Form.Grid.FocusSelectedRowColumn("addtotal");
        }

        private void dkn()
        {
            this.GridUp.FocusSelectedRowColumn("qty");
        }

        private void dko()
        {
            this.GridUp.FocusSelectedRowColumn("comment");
        }

        public void DoAfterReset(object sender, EventArgs e)
        {
            this.InitGridFields();
        }

        private IList GetResultList(int UpRowindex)
        {
            IList list = new List<IHashObject>();
            // This is a linear scan. A row with no "upindex" reads as 0, so it matches upper row
            // 0.
            foreach (IHashObject object2 in this.resultList)
            {
                if (object2.GetValue<int>("upindex", 0) == UpRowindex)
                {
                    list.Add(object2);
                }
            }
            return list;
        }

        public IList GetList(IList lists, bool UpNull = false)
        {
            // A null list gives null. Otherwise the same list instance is changed in place and
            // returned.
            if (lists == null)
            {
                return null;
            }
            // The loop walks backwards so RemoveAt never shifts an index not yet visited. For
            // three rows where only index 1 is empty, i=2 is kept, i=1 is removed and i=0 is kept.
            for (int i = lists.Count - 1; i >= 0; i--)
            {
                // UpNull selects the isUpNull test instead of isNull.
                if (!UpNull)
                {
                    if (this.isNull((IHashObject) lists[i]))
                    {
                        lists.RemoveAt(i);
                    }
                }
                else if (this.isUpNull((IHashObject) lists[i]))
                {
                    lists.RemoveAt(i);
                }
            }
            return lists;
        }

        internal void GridUp_RowEnterPress(object sender, CancelEventArgs e)
        {
            // On the row where SelectedRowIndex equals RowCount, Enter in the qty column goes back
            // to pusercode on the same row instead of moving to the next row.
            if ((this.GridUp.SelectedRowIndex == this.GridUp.RowCount) && (this.GridUp.FocusedColumn.DataField == "qty"))
            {
                this.GridUp.FocusSelectedRowColumn("pusercode");
            }
            else
            {
                this.GridUp.FocusNextRowFirstColumn();
            }
        }

        internal void Grid_RowEnterPress(object sender, CancelEventArgs e)
        {
            // Runs before any focus move, so an empty upper row is reported first.
            this.CheckGridCanEdit();
            if ((base.Form.Grid.SelectedRowIndex == 19) && (base.Form.Grid.FocusedColumn.DataField == "giftqty"))
            {
                base.Form.Grid.FocusSelectedRowColumn("pusercode");
            }
            else if (base.Form.Grid.FocusedColumn.DataField == "addtotal")
            {
                base.Form.Grid.FocusSelectedRowColumn("giftqty");
            }
            else
            {
                base.Form.Grid.FocusNextRowFirstColumn();
            }
        }

        private void CheckGridCanEdit()
        {
            // The check applies only while GridUp has zero height and the tracked column is
            // pusercode or pfullname.
            if (this.GridUp.Height == 0.0)
            {
                if ((this.columnsDataFiled == "pusercode") || (this.columnsDataFiled == "pfullname"))
                {
                    IHashObject selectedRowData = this.GridUp.SelectedRowData;
                    if (this.isUpNull(selectedRowData))
                    {
                        UIUtils.CheckError(true, "上表体当前行的商品信息为空，不能选择赠品！");
                    }
                    else if (string.IsNullOrEmpty(selectedRowData.GetValue<string>("pusercode")) && string.IsNullOrEmpty(selectedRowData.GetValue<string>("pfullname")))
                    {
                        UIUtils.CheckError(true, "上表体当前行的商品信息为空，不能选择赠品！");
                    }
                }
            }
        }

        internal void GridUp_PopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // The loop stops at i > 0, so the first menu item is never checked. Walking backwards
            // keeps removals from shifting indexes not yet visited.
            for (int i = e.PopupMenu.Items.Count - 1; i > 0; i--)
            {
                MenuItem item = e.PopupMenu.Items[i] as MenuItem;
                // Items whose trimmed text matches any of the three labels are removed. The third
                // label differs from the one Grid_PopopMenuLoaded removes.
                if (item.Text.Trim() == "显示字段" || item.Text.Trim() == "隐藏此列" || item.Text.Trim() == "定位")
                {
                    e.PopupMenu.Items.RemoveAt(i);
                }
            }
        }

        internal void Grid_PopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            for (int i = e.PopupMenu.Items.Count - 1; i > 0; i--)
            {
                MenuItem item = e.PopupMenu.Items[i] as MenuItem;
                if (item.Text.Trim() == "显示字段" || item.Text.Trim() == "增加公式列" || item.Text.Trim() == "隐藏此列")
                {
                    e.PopupMenu.Items.RemoveAt(i);
                }
            }
        }
    }
}
