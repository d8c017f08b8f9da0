/*
 * Lists vouchers whose numbers can be adjusted in two ways: reopening the query through
 * SortVoucherIdentifierAction, or typing new numbers into the grid. The flag field gates grid
 * editing. doHandmadeCoding sets it, doCellBeginEdit cancels edits while it is 0, and doConfrim
 * sends rows carrying a new number to the service and clears the flag when the service answers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using System.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Net;
using System.ComponentModel;
using SelneFen.Account;

namespace CarpaClient.Account
{
    public class AdjustVoucherBreakingNoAction : ReportBasePager<AdjustVoucherBreakingNoForm, CarpaServer.Account.Proxy.AdjustVoucherBreakingNoServiceProxy>
    {
        /// <summary>
        /// 0 keeps the grid read-only; 1 marks manual coding after doHandmadeCoding. The doConfrim
        /// callback resets it to 0.
        /// </summary>
        private int flag = 0;
        public AdjustVoucherBreakingNoAction(AdjustVoucherBreakingNoForm form) : base(form) { }
        public AdjustVoucherBreakingNoAction() { }

        protected override AdjustVoucherBreakingNoForm CreateForm()
        {
            return GamlReader.LoadForm<AdjustVoucherBreakingNoForm>("Account/AdjustVoucherBreakingNo.gaml");
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // The branch column is shown only when SysData.IfSType is true.
            base.Initialize(); this.Form.stype.IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// Both the export and print limit checks return false for this page.
        /// </summary>
        public override bool ExportLimit()
        {
            return false;
        }

        public override bool PrintLimit()
        {
            return false;
        }

        /// <summary>
        /// 重新编码事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doResetCode(object sender, EventArgs e)
        {
            // The current query values are passed to the renumbering dialog, together with flag 1.
            IHashObject temps = Form.SaveData(true, true);
            var action = ObjectFactory.Create<PageAction>(typeof(SortVoucherIdentifierAction));
            action.PageParams["stypeid"] = temps["stypeid"];
            action.PageParams["sfullname"] = temps["stypename"];
            action.PageParams["vgid"] = temps["vgid"];
            action.PageParams["vgidfullname"] = temps["vgidfullname"];
            action.PageParams["fyear"] = temps["fyear"];
            action.PageParams["fperiod"] = temps["fperiod"];
            action.PageParams["flag"] = 1;
            // The Ok handler is attached before the modal call. It rebuilds the query from the
            // dialog's Querydata, taking fperiod from its eperiod key and vgidfullname from
            // voufullname, adds the current user, and refreshes the grid with these conditions.
            action.Form.Ok += new EventHandler<CancelEventArgs>((s1, e1) =>
                {
                    IHashObject queryData = new HashObject();
                    queryData["stypeid"] = (action as SortVoucherIdentifierAction).Querydata.GetValue<string>("stypeid");
                    queryData["fyear"] = (action as SortVoucherIdentifierAction).Querydata.GetValue<string>("fyear");
                    queryData["fperiod"] = (action as SortVoucherIdentifierAction).Querydata.GetValue<string>("eperiod");
                    queryData["vgid"] = (action as SortVoucherIdentifierAction).Querydata.GetValue<string>("vgid");
                    queryData["stypename"] = (action as SortVoucherIdentifierAction).Querydata.GetValue<string>("stypename");
                    queryData["vgidfullname"] = (action as SortVoucherIdentifierAction).Querydata.GetValue<string>("voufullname");
                    queryData["operatorid"] = UserInfo.UserID;
                    this.Form.DataSource = queryData;
                    this.Form.grid.Pager.Refresh(queryData);
                   
                });
            action.ExecuteModal();
        }
        /// <summary>
        /// 手工编码事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doHandmadeCoding(object sender, EventArgs e)
        {
            // Only the mode changes here; from now on doCellBeginEdit lets grid cells be edited.
            this.flag = 1;
        }
        /// <summary>
        /// 确认事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doConfrim(object sender, EventArgs e)
        {
            IList gridlist = this.Form.grid.SaveData();
            IHashObjectList list = new HashObjectList();
            foreach (IHashObject info in gridlist)
            {
                // Rows with an empty or missing newflowno are skipped.
                if (!string.IsNullOrEmpty(info.GetValue<string>("newflowno", ""))) list.Add(info);
            }
            if (list.Count < 1)
            {
                MessageBox.Show("因采用手工编码，请在【新编码】列填入新编码信息！");
            }
            else
                this.Service.doAdjustFlowNo(list, (result) =>
                {
                    // The flag is cleared once the service replies, returning the grid to
                    // read-only. The result text is shown and the grid is refreshed with its
                    // current conditions.
                    flag = 0;
                    MessageBox.Show(result);
                    this.Form.grid.Pager.Refresh();
                });
        }
        /// <summary>
        /// 只有在手工编码的时候才可以对表格进行编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Editing is cancelled while manual coding is off.
            if(this.flag == 0)
            {
                e.Cancel=true;
            }
        }
    }
}
