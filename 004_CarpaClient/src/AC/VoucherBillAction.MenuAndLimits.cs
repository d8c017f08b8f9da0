/*
 * Part of the voucher page action that decides which status actions the drop-down menu offers,
 * locks the voucher when balance-table limits or page parameters forbid editing, and rejects
 * quantity edits whose sign disagrees with the balance price. After the grid binds,
 * doGridAfterDataBind masks restricted rows and raises accountLimitFlag. HeaderAndGridEnable then
 * reads that flag to disable header controls and make the grid read-only. showMenuItem in turn
 * keys off the grid's read-only state, so the menu shows status actions only after this locking
 * has run. doNavigation opens a new page seeded with the form's saved data.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using Carpa.Silverlight;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Button = Galbenia.Windows.Controls.Button;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using CarpaClient.Vch;
using CarpaServer.AC.Proxy;

using CarpaServer.Common.Proxy;
using CommonAttribute;
using Carpa.Net;


namespace CarpaClient.AC
{
    /// <summary>
    /// 凭证基类
    /// </summary>
    public partial class VoucherBillAction : PageAction<VoucherBillForm, VoucherBillServiceProxy>, IVoucherService, IGoodsService
    {
        protected bool _modified = false;//是否修改过数据
        protected bool _ifBinding = false;//是否正在绑定

        protected bool _isAfterSave = false;

        private CurrencyRateUse rateUse = new CurrencyRateUse(); //记录输入币种和金额改变历史信息

        /// <summary>
        /// Set to true here by a bound row with islimit_ac 0 or by isquerymodify -1;
        /// HeaderAndGridEnable turns it into the header and grid lock.
        /// </summary>
        private bool accountLimitFlag = false;//余额表限制（原值）
        private bool isEqualsPrice = true;//判断余额表限制的边界金额
        private bool assistitemLimitFlag = false;//判断核算项目限制的边界金额
        bool isKeyPress = false;//判断输入回车键标志

        bool isCreateVoucherFloatingControl = true;

        /// <summary>
        /// The voucher form (the pieces name it m_Form as well as Form).
        /// </summary>
        private VoucherBillForm m_Form
        {
            get { return Form; }
        }

        /// <summary>
        /// The voucher grid's row at rowIndex, null past its rows.
        /// </summary>
        internal IHashObject GetRowData(int rowIndex)
        {
            return Form.Grid.GetRowData(rowIndex);
        }

        /// <summary>
        /// value rounded to digits decimals as the project rounds (the voucher's debit and credit
        /// totals and the balance checks compare amounts at 2).
        /// </summary>
        private static decimal GetDecimalDigits(decimal value, int digits)
        {
            return Math.roundTo(value, digits);
        }

        #region 构造函数
        public VoucherBillAction(VoucherBillForm form)
            : base(form)
        {
        }
        public VoucherBillAction()
        {
        }

        #endregion

        #region 非事件通知接口
        protected override VoucherBillForm CreateForm()
        {
            return GamlReader.LoadForm<VoucherBillForm>("AC/VoucherBill.gaml");
        }
        public void DoDropDownMenuClick(object sender, EventArgs e)
        {
            showMenuItem();
        }
        //显示菜单上的每一项
        private void showMenuItem()
        {
            // An unsaved voucher (number -1) or a grid still open for editing hides every status
            // action and the source link, so these actions are offered only on a saved, read-only
            // voucher.
            if (m_Form.BillNumberId.Value.ToString() == "-1" || m_Form.Grid.IsReadOnly == false)
            {
                m_Form.btnMarkError.IsVisible = false;
                m_Form.btnDelete.IsVisible = false;
                m_Form.btnAudited.IsVisible = false;
                m_Form.btnReAduited.IsVisible = false;
                m_Form.btnCheck.IsVisible = false;
                m_Form.btnReCheck.IsVisible = false;
                m_Form.btnPostAccount.IsVisible = false;
                m_Form.btnRePostAccount.IsVisible = false;
                m_Form.btnWriteOff.IsVisible = false;
                m_Form.btnCanceled.IsVisible = false;
                m_Form.btnReCanceled.IsVisible = false;
                m_Form.Source.IsVisible = false;
                return;
            }
            else
            {
                // Each flag is true when the named field has text, despite the Isnull names; e.g.
                // a filled Checker with empty Review and Accounting, not marked, gives errIsnull
                // true: btnReAduited and btnCheck show (if ifStop), btnAudited and btnDelete hide.
                bool errIsnull = !string.IsNullOrEmpty(m_Form.Checker.Text);//检查人是否有值
                bool consIsnull = !string.IsNullOrEmpty(m_Form.Review.Text);//复核人是否有值
                bool accoutnIfnull = !string.IsNullOrEmpty(m_Form.Accounting.Text);//审核人                
                bool voucIfdel = m_Form.FChecked.Value.ToString() == "-1";//标错
                // The server answer for the Subsite value gates every status button except
                // btnDelete, which depends only on the header fields.
                bool ifStop =  Service.CheckStypeIsStop((m_Form.Subsite.Value.ToString()));
                // Each "cond == false ? false : ifStop" works out to cond && ifStop.
                m_Form.btnMarkError.IsVisible = (!errIsnull && !consIsnull && !accoutnIfnull && !voucIfdel) == false ? false : ifStop;                
                m_Form.btnDelete.IsVisible = !errIsnull && !consIsnull && !accoutnIfnull && !voucIfdel;
                m_Form.btnAudited.IsVisible = (!errIsnull && !accoutnIfnull && !voucIfdel) == false ? false : ifStop;
                m_Form.btnReAduited.IsVisible = errIsnull == false ? false : ifStop;
                m_Form.btnCheck.IsVisible = (!consIsnull && !accoutnIfnull && !voucIfdel) == false ? false : ifStop;
                m_Form.btnReCheck.IsVisible = consIsnull == false ? false : ifStop;
                m_Form.btnPostAccount.IsVisible = (!accoutnIfnull && !voucIfdel) == false ? false : ifStop;
                m_Form.btnRePostAccount.IsVisible = accoutnIfnull == false ? false : ifStop;
                m_Form.btnWriteOff.IsVisible = accoutnIfnull == false ? false : ifStop;
                m_Form.btnCanceled.IsVisible = (!errIsnull && !consIsnull && !accoutnIfnull && !voucIfdel) == false ? false : ifStop;
                m_Form.btnReCanceled.IsVisible = voucIfdel == false ? false : ifStop;
                // The source link shows whenever the voucher is saved and read-only, whatever its
                // status.
                m_Form.Source.IsVisible = true;
                return;
            }
        }
        /// <summary>
        /// 编辑还是来源单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doNavigation(object sender, EventArgs e)
        {
            SpecialtyUIVoucherBill newSpecialtyUI = new SpecialtyUIVoucherBill();
            // The new page receives the current form contents through its uidatasource parameter.
            newSpecialtyUI.PageParams["uidatasource"] = m_Form.SaveData();
            PageManager.ShowMDIForm(newSpecialtyUI);
        }

        public void doGridAfterDataBind(object sender, EventArgs e)
        {

            // With no details list nothing is masked, and neither HeaderAndGridEnable nor
            // SetAssistItemLimit runs.
            IList bindingList = ((HashObject)m_Form.DataSource).GetValue<HashObjectList>("details");
            if (bindingList != null)
            {
                for (int i = 0; i < bindingList.Count; i++)
                {
                    IHashObject newData = bindingList[i] as IHashObject;
                    // islimit_ac defaults to 1 when absent, so only rows that carry an explicit 0
                    // are masked; a single such row is enough to lock the whole voucher.
                    if (newData.GetValue<int>("islimit_ac", 1).Equals(0))
                    {
                        newData["usercode"] = "****";
                        newData["fullname"] = "****";
                        accountLimitFlag = true;
                    }
                    // Writes the row back so the grid shows **** in place of the code and name.
                    m_Form.Grid.ModifyRowData(i, newData, true);
                }
                // Runs once after all rows, so the lock reflects every restricted row.
                HeaderAndGridEnable();
                SetAssistItemLimit();
            }
        }
        /// <summary>
        /// 根据余额表限制控制该单据表头、表体是否可修改
        /// </summary>
        private void HeaderAndGridEnable()
        {
            Galbenia.Windows.Controls.IControl[] Controls = new Galbenia.Windows.Controls.IControl[] { m_Form.BillDate, m_Form.VGId, m_Form.FlowNo, m_Form.Subsite, m_Form.AttachfileCount, m_Form.FComment };
            // isquerymodify -1 forces the voucher read-only even without a restricted row; any
            // other value, including the default 0, leaves accountLimitFlag as it was.
            bool isqueryModify = !(PageParams.GetValue<int>("isquerymodify", 0) == -1);
            // With showsourcebill 1 nothing is enabled or disabled here, so the controls and grid
            // keep whatever state they already have.
            if(PageParams.GetValue<int>("showsourcebill", 0).Equals(1)) return;
            if (!isqueryModify) accountLimitFlag = true;
            BatchEnabled(Controls, !accountLimitFlag);
            m_Form.Grid.IsReadOnly = accountLimitFlag;
            // The delete column is hidden whenever the grid is read-only and shown when it is
            // editable, at both run and design visibility.
            m_Form.Grid.FindColumn("deletecolumn").IsVisible = !m_Form.Grid.IsReadOnly;
            m_Form.Grid.FindColumn("deletecolumn").DesignVisible = !m_Form.Grid.IsReadOnly;
        }

        /// <summary>
        /// 修改数量时对是否修改币种的判断 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowIHashObject = e.RowData as IHashObject;
            decimal currentQty = Convert.ToDecimal(e.Value);
            decimal currentPrice = rowIHashObject.GetValue<decimal>("balanceprice", 0);
            // A negative product means quantity and balance price have opposite signs. For
            // example, qty -2 with price 5 gives -10, so the edit is cancelled. A zero on either
            // side passes, as does a missing balanceprice, which is read as 0.
            if (currentPrice * currentQty < 0)
            {
                e.Cancel = true;
                MessageBox.Show("数量与金额的正负须保持一致！");
                return;
            }

        }
        #endregion
    }
}
