/*
 * Multi-select VIP card picker. Ticking or unticking a row's check column adds or removes that row
 * in ReturnRowDataList, with rows matched by the string form of vipcardid. Double-click or Enter
 * confirms the dialog. doQuery re-runs the grid query with the four filter fields. Initialize must
 * run before any handler, because it creates the list they all use.
 */
namespace CarpaClient.Common
{
    using Carpa.Collections;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using System;
    using System.Collections;

    public class VipCardSelectorAction : PageAction<VipCardSelectorForm, CarpaServer.Common.Proxy.VipCardSelectorServiceProxy>
    {
        public VipCardSelectorAction()
        {
        }

        public VipCardSelectorAction(VipCardSelectorForm form) : base(form)
        {
        }

        protected override VipCardSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<VipCardSelectorForm>("Common/VipCardSelector.gaml");
        }

        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            bool flag = (bool) e.Value;
            IHashObject rowData = (HashObject) e.RowData;
            // Both the presence check and removal compare vipcardid strings.
            if (flag && !this.ContainsCard(rowData))
            {
                // The ContainsCard check keeps a row from being added twice when the same card is
                // ticked again.
                this.ReturnRowDataList.Add(rowData);
            }
            else if (!flag)
            {
                // Only the first matching entry is removed. The break is needed because changing
                // the ArrayList while the foreach is still enumerating it would make the next step
                // fail.
                foreach (HashObject obj2 in (IEnumerable) this.ReturnRowDataList)
                {
                    if (obj2["vipcardid"].ToString() == rowData["vipcardid"].ToString())
                    {
                        this.ReturnRowDataList.Remove(obj2);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Linear scan over the chosen rows, comparing vipcardid as strings so that values of
        /// different runtime types still match.
        /// </summary>
        private bool ContainsCard(IHashObject rowData)
        {
            foreach (HashObject obj2 in (IEnumerable) this.ReturnRowDataList)
            {
                if (obj2["vipcardid"].ToString() == rowData["vipcardid"].ToString())
                {
                    return true;
                }
            }
            return false;
        }

        public void doGridEnterPress(object sender, EventArgs e)
        {
            this.doRowDbClick(sender, e);
        }

        public void doQuery(object sender, EventArgs e)
        {
            // Starts from a clone of the current params so other query keys carry over while the
            // four filter fields are replaced.
            IHashObject objA = this.Form.grid.Pager.QueryParams.Clone();
            objA["vipcardcode"] = this.Form.vipcardcode.Value;
            objA["bname"] = this.Form.bname.Value;
            objA["btel"] = this.Form.btel.Value;
            objA["bidcard"] = this.Form.bidcard.Value;
            this.Form.grid.Pager.Refresh(objA);
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            if (this.Form.grid.SelectedRowData != null)
            {
                // The highlighted row is added only when nothing has been ticked; if ticked rows
                // exist, they alone are returned and the highlighted row is ignored.
                if ((this.ReturnRowDataList == null) || (this.ReturnRowDataList.Count <= 0))
                {
                    this.ReturnRowDataList.Add(this.Form.grid.SelectedRowData);
                }
                this.Form.DoOk();
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            // A new list is created on each Initialize, so selections from an earlier use do not
            // carry over.
            this.ReturnRowDataList = new System.Collections.ArrayList();
            IHashObject mincanusercent = base.ServerContext["mincanusercent"] as IHashObject;
            // An empty mincanusercent hash leaves MinCanUseCent at its form default.
            if (mincanusercent.Count != 0)
            {
                this.Form.MinCanUseCent.Value = mincanusercent["mincanusercent"];
            }
        }

        /// <summary>
        /// Holds the chosen rows as HashObjects. It is filled by doCheckSelect and doRowDbClick.
        /// </summary>
        public IList ReturnRowDataList { get; set; }
    }
}
