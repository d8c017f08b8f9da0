/*
 * Page action for a settlement grid in which each row has an open amount (nocompletetotal) and an
 * amount to settle now (ncompletetotal). The settle amount is filled per row by a check column or
 * for every row by doBalanceAll. A hdngridreadonly parameter of "1" makes the grid read-only and
 * hides the confirm and settle-all buttons. On confirm, each row is validated and the grid data is
 * kept in ReturnData. If no row has a non-zero settle amount, ReturnData is emptied before
 * Form.DoOk.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Lanvato
{
    public class LanvatoBalanceAction : PageAction<LanvatoBalanceForm, CarpaServer.Lanvato.Proxy.LanvatoBalanceServiceProxy>
    {
        private IList returnData=null;
        public IList ReturnData
        {
            get
            {
                return returnData;
            }
            set
            {
                returnData=value;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Form.grid.IsReadOnly = PageParams.GetValue<string>("hdngridreadonly","") == "1";
            Form.Confirm.IsVisible = !Form.grid.IsReadOnly;
            // BalanceAll stays visible only if the gaml already shows it and the grid is editable.
            Form.BalanceAll.IsVisible = !Form.grid.IsReadOnly&&Form.BalanceAll.IsVisible;
        }

        internal void doConfirm(Object sender, EventArgs e)
        {
            ReturnData=Form.grid.SaveData();
            
            //此处添加逻辑，当所有的不用结算的，返回数据置空
            bool IsAllNoSettled = true;
            // An isini of 0 picks the first label for the messages below; any other value picks
            // the second.
            string strSumString = PageParams.GetValue<int>("isini", 0)==0?"未结算金额":"单据金额";
            foreach (IHashObject delData in ReturnData)
            {
                decimal dctotal = delData.GetValue<decimal>("ncompletetotal", 0);
                decimal dcocomplete = delData.GetValue<decimal>("nocompletetotal", 0);
                // Rows with nothing to settle are skipped and do not count as settled rows.
                if (dctotal == 0) continue;
                // The settle amount must share the open amount's sign and not exceed it in size.
                // With open 100, 60 passes while -10 or 120 is refused; with open -100, -60
                // passes.
                UIUtils.CheckError((dctotal > 0 && dcocomplete < 0) || (dctotal < 0 && dcocomplete > 0), string.Format("【{0}】的结算金额与其{1}正负不一致，请调整！", delData.GetValue<string>("lanvatofullname",""), strSumString));
                UIUtils.CheckError(Math.Abs(dctotal) > Math.Abs(dcocomplete), string.Format("【{0}】的结算金额{1}其{2}，请调整！", delData.GetValue<string>("lanvatofullname", ""), dctotal > 0 ? "大于" : "小于",strSumString));
                if (IsAllNoSettled)
                    IsAllNoSettled = false;
            }
            if (IsAllNoSettled)
                ReturnData.Clear();
            Form.DoOk();
        }

        internal void doCancel(Object sender, EventArgs e)
        {
            Form.Close();
        }

        internal void doBalanceAll(Object sender, EventArgs e)
        {
            IList ilist = Form.grid.SaveData();
            foreach (IHashObject d in ilist)
            {
                // Every row's settle amount is set to its open amount, then the grid is rebound to
                // the edited list.
                d["ncompletetotal"] = d["nocompletetotal"];
            }

            Form.grid.DataSource = ilist;
        }

        internal void doCheck(Object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData as HashObject;
            if (row == null) return;
            // The cast needs e.Value to be a bool. Checking copies the open amount, and unchecking
            // sets the settle amount to null.
            if ((bool)e.Value)
                row["ncompletetotal"] = row["nocompletetotal"];
            else row["ncompletetotal"] = null;
            Form.grid.ModifyRowData(e.RowIndex, row, true);
        }
        public LanvatoBalanceAction(LanvatoBalanceForm form)
            : base(form) 
        {
        }

        public LanvatoBalanceAction()
        {

        }

        protected override LanvatoBalanceForm CreateForm()
        {
            return GamlReader.LoadForm<LanvatoBalanceForm>("Lanvato/LanvatoBalance.gaml");
        }
        
    }
}
