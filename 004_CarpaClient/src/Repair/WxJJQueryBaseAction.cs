using System;
using System.Collections;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using CarpaServer.Repair.Proxy;

namespace CarpaClient.Repair
{
    /// <summary>
    /// 维修进度查询: the received repair goods (接件) listed by WxJJInputAction's conditions. Each
    /// action below works on the grid selection.
    /// </summary>
    public class WxJJQueryBaseAction : ReportBasePager<WxJJQueryBaseForm, WxJJQueryBaseServiceProxy>
    {
        public WxJJQueryBaseAction(WxJJQueryBaseForm form) : base(form)
        {
        }

        public WxJJQueryBaseAction()
        {
        }

        protected override WxJJQueryBaseForm CreateForm()
        {
            return GamlReader.LoadForm<WxJJQueryBaseForm>("Repair/WxJJQueryBase.gaml");
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_WX_ENGAGE_QUERY_EXPORT;
        }

        public override bool PrintLimit()//打印权限
        {
            return Limit.LIMIT_WX_ENGAGE_QUERY_PRINT;
        }

        /// <summary>
        /// The selected rows' ids and bill numbers, each joined with ",", in the same order.
        /// </summary>
        private IList SelectedRows(out string ids, out string billids)
        {
            ids = "";
            billids = "";
            IList list = Form.grid.SelectedItems;
            UIUtils.CheckError(list.Count <= 0, "没有选中商品 ！");
            UIUtils.CheckError(list.Count > 150, "接件商品不能超过150行");
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject hash = (IHashObject)list[i];
                ids = ids == "" ? hash["id"].ToString() : ids + "," + hash["id"].ToString();
                billids = billids == "" ? hash["billnumberid"].ToString() : billids + "," + hash["billnumberid"].ToString();
            }
            return list;
        }

        #region 修改维修人、维修方式
        public void doPerson(object sender, EventArgs e)
        {
            string ids, billids;
            SelectedRows(out ids, out billids);
            IHashObject hashNew = new HashObject();
            hashNew["billnumberid"] = billids;
            hashNew["idstr"] = ids;
            ModalRefresh(typeof(WxPersonAction), hashNew);
        }

        public void doRepairMode(object sender, EventArgs e)
        {
            string ids, billids;
            SelectedRows(out ids, out billids);
            IHashObject hashNew = new HashObject();
            hashNew["billnumberid"] = billids;
            hashNew["idstr"] = ids;
            ModalRefresh(typeof(WxRepairModeAction), hashNew);
        }

        /// <summary>
        /// Opens the page as a modal window; the grid reloads only when that page is confirmed.
        /// </summary>
        private void ModalRefresh(Type actionType, IHashObject pageParams)
        {
            PageAction modi = ObjectFactory.Create<PageAction>(actionType);
            ActionFormEvent modifyForm = new ActionFormEvent();
            modifyForm.doExecuteModal(modi, pageParams, Form);
            modifyForm.doOkRefreshPage(Form.grid, modi);
        }
        #endregion

        #region 代修、自修、外修、返修
        public void doChange(object sender, EventArgs e)
        {
            OpenBill((int)BillType.WX_REPLACE_VCHTYPE, result =>
            {
                CarpaClient.Vch.RepairChangeBillAction action = ObjectFactory.Create<CarpaClient.Vch.RepairChangeBillAction>(typeof(CarpaClient.Vch.RepairChangeBillAction));
                action._selectedData = result;
                action.ExecuteMDI();
            });
        }

        public void doRepair(object sender, EventArgs e)
        {
            OpenBill((int)BillType.WX_SELF_VCHTYPE, result =>
            {
                CarpaClient.Vch.RepairSelfBillAction action = ObjectFactory.Create<CarpaClient.Vch.RepairSelfBillAction>(typeof(CarpaClient.Vch.RepairSelfBillAction));
                action._selectedData = result;
                action.ExecuteMDI();
            });
        }

        public void doSrepair(object sender, EventArgs e)
        {
            OpenBill((int)BillType.WX_SEND_VCHTYPE, result =>
            {
                CarpaClient.Vch.RepairSendBillAction action = ObjectFactory.Create<CarpaClient.Vch.RepairSendBillAction>(typeof(CarpaClient.Vch.RepairSendBillAction));
                action._selectedData = result;
                action.ExecuteMDI();
            });
        }

        public void doGet(object sender, EventArgs e)
        {
            OpenBill((int)BillType.WX_GETBACK_VCHTYPE, result =>
            {
                SelneFen.Vch.RepairGetBackBillAction action = ObjectFactory.Create<SelneFen.Vch.RepairGetBackBillAction>(typeof(SelneFen.Vch.RepairGetBackBillAction));
                action._selectedData = result;
                action.ExecuteMDI();
            });
        }

        /// <summary>
        /// Loads the selected goods as the bill of billtype takes them; the bill opens only once
        /// the result arrives.
        /// </summary>
        private void OpenBill(int billtype, Action<IList> open)
        {
            string ids, billids;
            SelectedRows(out ids, out billids);
            Service.PtypeOpertate(ids, billtype, delegate(IList result)
            {
                open(result);
            });
        }
        #endregion

        #region 回访
        /// <summary>
        /// Records a follow-up visit; all selected rows must belong to the same receive bill.
        /// </summary>
        public void doVisit(object sender, EventArgs e)
        {
            IList list = Form.grid.SelectedItems;
            UIUtils.CheckError(list.Count == 0, "没有选中商品!");
            UIUtils.CheckError(list.Count > 150, "接件商品不能超过150行");
            string billids = "";
            string fulls = "";
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject hash = (IHashObject)list[i];
                if (fulls == "")
                {
                    fulls = hash["fullname"].ToString();
                    billids = hash["billnumberid"].ToString();
                }
                else
                {
                    UIUtils.CheckError(billids != hash["billnumberid"].ToString(), "一次只能对一张接件单进行回访！");
                    fulls = fulls + ";" + hash["fullname"].ToString();
                }
            }
            IHashObject hashNew = new HashObject();
            hashNew["billnumberid"] = billids;
            hashNew["fullname"] = fulls;
            // VisitService: flag 0 comes from the receive bill (接件).
            hashNew["flag"] = 0;
            ModalRefresh(typeof(VisitAction), hashNew);
        }
        #endregion

        public void doBill(object sender, EventArgs e)
        {
            IList list = Form.grid.SelectedItems;
            UIUtils.CheckError(list.Count == 0, "没有选中商品！");
            UIUtils.CheckError(list.Count > 1, "只能对一个接件商品查询维修历程，请重新选择查询商品！");
            IHashObject hash = (IHashObject)list[0];
            IHashObject pageParams = new HashObject();
            pageParams["billnumberid"] = hash["billnumberid"];
            pageParams["id"] = hash["id"];
            pageParams["ptypeid"] = hash["ptypeid"];
            // RepairBillListService: flag "0" is the receive (接件) history.
            pageParams["flag"] = "0";
            PageAction billAction = ObjectFactory.Create<PageAction>(typeof(RepairBillListAction));
            new ActionFormEvent().doExecuteMDI(billAction, pageParams, Form);
        }

        #region 刷新
        /// <summary>
        /// Runs the query again with the conditions this page was opened with.
        /// </summary>
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            GridPagerRefresh.doGridPagerRefresh(PageParams, null, null, Form.grid);
        }
        #endregion
    }
}
