using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Bill
{
    /// <summary>
    /// A goods bill page as GoodsPage declares itself besides its BillPage base.
    /// </summary>
    public interface IGoodsPage
    {
    }

    /// <summary>
    /// The base of the goods bill pages (GoodsPage and its kinds): the page owns the action that
    /// opens its form (ShowBillHelper runs page.Action.ExecuteMDI()), the bill logic its kind
    /// creates (AdjectiveLogic) and its own page service S.
    /// </summary>
    public abstract class BillPage<S> : IBillBasePage<GoodsBasePageAction>
        where S : WebServiceProxy
    {
        private readonly GoodsBasePageAction _pageAction;
        private GoodsBill _goodsBill;
        private S _selfService;

        protected BillPage()
        {
            _pageAction = new GoodsBasePageAction { TargetPageAction = this };
        }

        GoodsBasePageAction IBillBasePage<GoodsBasePageAction>.Action
        {
            get { return _pageAction; }
        }

        /// <summary>The bill logic of the page, created once from its kind's AdjectiveLogic.</summary>
        public GoodsBill GoodsBill
        {
            get { return _goodsBill ?? (_goodsBill = AdjectiveLogic); }
        }

        /// <summary>Creates the bill logic (and its model) of the page's kind.</summary>
        protected abstract GoodsBill AdjectiveLogic { get; }

        /// <summary>The page's own service.</summary>
        protected S SelfService
        {
            get { return _selfService ?? (_selfService = Activator.CreateInstance<S>()); }
        }

        /// <summary>The form of the page, for the runners and actions that reach the page through its action.</summary>
        GoodsBasePageForm IBillBasePage<GoodsBasePageAction>.Form
        {
            get { return _pageAction.Form; }
        }

        /// <summary>The parameters the page was opened with.</summary>
        public IHashObject PageParams
        {
            get { return _pageAction.PageParams; }
        }

        /// <summary>The values the page service gave the form.</summary>
        public IHashObject ServerContext
        {
            get { return _pageAction.ServerContext; }
        }

        /// <summary>The bill the page service loaded for the form.</summary>
        public IHashObject Data
        {
            get { return _pageAction.ServerContext; }
        }

        /// <summary>Runs when the form has its server context, before it shows.</summary>
        public virtual void Initialize()
        {
        }

        #region the page's hooks (GoodsPage<S> implements them, the page kinds override some)
        // Each is declared here as GoodsPage<S> overrides it.
        public abstract void SetCellState(IHashObject data);
        public abstract void DoBarCodeEntry();
        public abstract void BarCodeCombine(IHashObject obj, DataGrid grid);
        public abstract void BarCodeCombinQty(IHashObject selectRowData, decimal barCodeQty, VchType vchType, DataGrid grid);
        public abstract void ShowBatchPostBill(IHashObject data, BillOpenState billOpenState);
        public abstract void DoPtypeMergerLast();
        public abstract void PtypeBCodeSwith(XWGrid grid, bool isBtypeChange = false, bool isPrint = false);
        public abstract void NextAndForwardLoadBill(int lastOrNext, BillOpenState billOpenState, int vchCode, int newVchCode, VchType vchType);
        public abstract void CalcProFinBillTotal();
        public abstract void SaveToProFinDetails();
        public abstract void ReLoadProFinDetails();
        public abstract void DealGridRowData(IList gridList, int index);
        public abstract void AutoSendMessage(int sendtype, int vchcode, int vchtype, string carNo, string total, string integral = "", string slsSave = "", string consumetotal = "");
        public abstract void AutoSendWxMessage(int sendtype, int vchcode, int vchtype, string carNo, string total, string integral = "", string slsSave = "", string consumetotal = "");
        public abstract void AutoSendSMS(int sendtype, int vchcode, int vchtype, string carNo, string total, string integral = "", string slsSave = "", string consumetotal = "");
        public abstract void UpdatePtypeQty(IHashObject param);
        public abstract void CalcAfterPrefTotal();
        public abstract void SetSlTypeToEmpty(GraspXWSelectorEdit edit);
        public abstract void HHOnlineInterface();
        public abstract bool OutSystemWindow();
        /// <summary>The bill's header as the page sends it: each page kind sets its own fields; a page that sets none sends it as it is.</summary>
        public virtual IHashObject RebuildBillIndex(IHashObject billData)
        {
            return billData;
        }
        public abstract IHashObject RebuildBillDetails(IHashObject detail);
        public abstract bool CheckHightAudit(IHashObject data, int level);
        public abstract bool CheckHightAuditFlow(IHashObject hightData, int level);
        public abstract void FeeAutoAllot(string fieldName);
        public abstract bool IsDisMutiKtype();
        public abstract bool IsDisDiscount();
        public abstract bool IsDisTax();
        public abstract string VchColConGetFeild(string billname);
        public abstract void RowDataToGrid(IList list, int index, DataGrid grid = null, bool isImport = false);
        public abstract void SetGridRowFocus(DataGrid grid);
        public abstract void GetCommissionTotal(IHashObject data, IHashObject rowData);
        protected abstract bool DebitCheck(IList ptypeList, IDictionary data);
        public abstract void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice);
        public abstract void GetBillCostPrice(IHashObject rowData);
        public abstract void LoadBillDataInitForm();
        public abstract void InitColumns();
        public abstract void AfterPtypeSelectorToRowData(IList list);
        public abstract void AfterPtypeSelectorToRowData(DataGrid grid, IList list);
        public abstract void BindVchMode();
        public abstract void DealSelectPtypeInfo(IHashObject rowData, IHashObject selectedData);
        public abstract void GetOneTrackPrice(IHashObject rowData);
        /// <summary>Rebuilds the expense rows of an item bill from its goods rows: only the item bill pages have them; other pages do nothing.</summary>
        public virtual void DealExpenseGridData()
        {
        }
        /// <summary>The bill's account rows as the page sends them: a page kind that splits or adds accounts builds its own; the others send the bill's account details as they are.</summary>
        public virtual IList BillAccounts(IHashObject billData)
        {
            return billData["accountdetails"] as IList;
        }
        /// <summary>One account row as the page sends it (the twin of RebuildBillIndex): each page kind sets its own fields; the others send it as it is.</summary>
        public virtual IHashObject RebuildBillAccounts(IHashObject data)
        {
            return data;
        }
        /// <summary>What a page kind does to the bill when it is saved as a draft; the others do nothing.</summary>
        public virtual void SaveDraftVchTypeDeal(IHashObject data)
        {
        }
        /// <summary>The page kind's check of the save's answer (false: the save stops there); a page with no check of its own lets it go on.</summary>
        public virtual bool SaveAfterBillCheck(IHashObject data, VchType vchType)
        {
            return true;
        }
        /// <summary>What a page kind clears once its bill is passed and the page turns to a new bill; the others do nothing.</summary>
        public virtual void PassAfterToNewRefresh(IHashObject bill)
        {
        }
        /// <summary>Merges the grid's like goods rows in direction Indef ("S" or "I"), as GoodsPage<S>.PtypeMergerGrid does.</summary>
        public void PtypeMergerGridLast(XWGrid grid, string Indef)
        {
            PtypeMergerGrid(grid, Indef);
        }
        public abstract void PtypeMergerGrid(XWGrid grid, string Indef);
        /// <summary>Closes the page's form; a page kind that asks first (a settlement not yet saved) overrides it.</summary>
        public virtual void CustomFormClosing()
        {
            _pageAction.Form.Close(true);
        }
        #endregion
    }
}
