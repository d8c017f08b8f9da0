/*
 * Hosts a MoneyBill page and forwards most of its work to a bill object. Initialize copies the
 * dig_* values from the server context and sizes the grids to the host window. It then applies
 * titles and permissions from the context and creates the bill, whose class is chosen from
 * VchConfig.VchClassType by the context's VchType. Form event handlers mostly mark the bill as
 * modified and then call the matching IMoneyBill method, so _Bill has to exist before they run.
 * Closing a modified bill is intercepted to offer saving a draft, posting, discarding or
 * cancelling. Printing either prints directly or goes through a hidden print button, depending on
 * QuickPrint.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient.Controls;
using CarpaServer.vch.Proxy;
using AppUtils = CarpaClient.AppUtils;
using CarpaClient;
using Button = Galbenia.Windows.Controls.Button;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.vch {
	public class MoneyBillAction : PageAction<MoneyBillForm, MoneyBillServiceProxy> {

		public MoneyBillAction(MoneyBillForm form)
			: base(form) {
		}

		public MoneyBillAction() {
		}

		protected override MoneyBillForm CreateForm() {
			return GamlReader.LoadForm<MoneyBillForm>(@"vch/MoneyBill.gaml");
		}

        //单据对象
        public IMoneyBill _Bill;
        //调用把VCH关闭后回调参数
        public VchUtils_AfterVchCloseHandler _CloseHandler;
        protected override void SetForm(Form form) {
            base.SetForm(form);
        }

        /// <summary>
        /// Order matters here: InitGridAutoHight and InitServerContext read ServerContext before
        /// GetBill creates the bill, and the pgBody handler wired at the end calls into _Bill.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Each unboxing cast needs the context value to be a boxed int. The results go into
            // static fields of AppUtils, so every page that reads them afterwards sees these
            // values.
            AppUtils.Pub_Qty = (int)ServerContext["dig_qty"];
            AppUtils.Pub_Price = (int)ServerContext["dig_price"];
            AppUtils.Pub_Total = (int)ServerContext["dig_total"];
            AppUtils.Pub_Discount = (int)ServerContext["dig_discount"];
            AppUtils.Pub_Tax = (int)ServerContext["dig_tax"];
            AppUtils.Pub_UnitRate = (int)ServerContext["dig_unitrate"];
            //自动适应窗口
            this.InitGridAutoHight();
            InitServerContext();
            _Bill = GetBill();
            // When IsNoOpen is 1, the page alerts with IsNoOpenMessage and closes; OnFormLoaded
            // repeats the same check.
            if (ServerContext.VariableExists("IsNoOpen") && Convert.ToInt32(ServerContext["IsNoOpen"]) == 1)
            {
                UIUtils.CheckAlert(ServerContext.VariableExists("IsNoOpenMessage"), ServerContext["IsNoOpenMessage"].ToString());
                Form.Close();
            }
            // Pressing Enter in the Number field is cancelled and moves focus to the next control
            // instead.
            Form.Number.EnterPress += delegate(object sender, EnterPressEventArgs e)
            {
                e.Cancel = true;
                e.FocusNext = true;
            };
            // Tab selection on pgBody is forwarded to the bill through OnTabPageClick.
            Form.pgBody.Selected += new EventHandler(OnTabPageClick);
        }

        /// <summary>
        /// Widths follow the host window: the form is 10 narrower than the host and each grid 20
        /// narrower than the form, so a 1290-wide host gives a 1280 form and 1260 grids. Heights
        /// depend on VchType and on whether the host is under 750 high.
        /// </summary>
        private void InitGridAutoHight()
        {
            Form.Width = UIUtils.ApplicationHostSize.Width - 10;
            //GRID 自动适应FORM 大小
            Form.Grid.Width = Form.Width - 20;
            Form.GridEx.Width = Form.Width - 20;
            Form.Grid2.Width = Form.Width - 20;

            double Height=UIUtils.ApplicationHostSize.Height;
            string VchType = ServerContext["VchType"].ToString();
            // For VchType 4, 66 or 253, all three grids and pgBody get 250 below a host height of
            // 750 and 300 otherwise; a 768-high host therefore gives 300. Other types change only
            // pgBody, to 260 or 400.
            if (VchType == "4" || VchType == "66" || VchType == "253")
            {//移动 盘点
                if (Height < 750)
                {
                    Form.Grid.Height = 250;
                    Form.Grid2.Height = 250;
                    Form.pgBody.Height = 250;
                    Form.GridEx.Height = 250;
                }
                else
                {
                    Form.Grid.Height = 300;
                    Form.Grid2.Height = 300;
                    Form.pgBody.Height = 300;
                    Form.GridEx.Height = 300;
                }
            }
            else
            {
                if (Height < 750)
                {
                    Form.pgBody.Height = 260;
                }
                else
                {
                    Form.pgBody.Height = 400;
                }
            }
        }

        //初始化Context
        public void InitServerContext()
        {
            // Each setting is applied only when its key exists in the server context, so a missing
            // key leaves that control as it was.
            if (ServerContext.VariableExists("BillTitle"))
            {
                Form.Title = ServerContext["BillTitle"].ToString();
                Form.BillTitle.Text = ServerContext["BillTitle"].ToString();
                Form.PrintObject.ReportName = ServerContext["BillTitle"].ToString();
            }
            if (ServerContext.VariableExists("IsShowPageButton"))
            {
                Form.btnPreBill.IsVisible = Convert.ToBoolean(ServerContext["IsShowPageButton"]);
                Form.btnNexBill.IsVisible = Convert.ToBoolean(ServerContext["IsShowPageButton"]);
            }
            if (ServerContext.VariableExists("CanSaveDraft"))
                Form.btnSaveDraft.IsEnabled = Convert.ToBoolean(ServerContext["CanSaveDraft"]);
            if (ServerContext.VariableExists("CanAccount"))
                Form.btnSaveStore.IsEnabled = Convert.ToBoolean(ServerContext["CanAccount"]);
            if (ServerContext.VariableExists("CanAccountSubject"))
                Form.btnAccountSubject.IsEnabled = Convert.ToBoolean(ServerContext["CanAccountSubject"]);
            // The print check reads the draft value of the context's Bill. Any exception raised
            // here, such as a missing or non-hash Bill, is swallowed, and btnPrint keeps its
            // earlier enabled state.
            try
            {
                if (ServerContext.VariableExists("CanPrint"))
                    //按单据状态决定是否可以打印
                    Form.btnPrint.IsEnabled = VchUtils.CanPrint(ServerContext, ((IHashObject)ServerContext["Bill"]).GetValue<int>("draft"), true);
            }
            catch
            {
            }
            if (ServerContext.VariableExists("CanExportExcel"))
            {
                Form.Grid.AllowExport = Convert.ToBoolean(ServerContext["CanExportExcel"]);
                Form.Grid2.AllowExport = Convert.ToBoolean(ServerContext["CanExportExcel"]);
            }
        }
        /// <summary>
        /// Repeats the IsNoOpen check from Initialize once the form has loaded.
        /// </summary>
        internal void OnFormLoaded(object sender, EventArgs e)
        {
            if (ServerContext.VariableExists("IsNoOpen") && Convert.ToInt32(ServerContext["IsNoOpen"]) == 1)
            {
                UIUtils.CheckAlert(ServerContext.VariableExists("IsNoOpenMessage"), ServerContext["IsNoOpenMessage"].ToString());
                Form.Close();
            }
        }
        /// <summary>
        /// Looks up a class name for the VchType in VchConfig.VchClassType, resolves it with
        /// Type.GetType and constructs it with the form and the service as constructor arguments.
        /// If the type does not resolve, the user is alerted and the form closes. Any exception,
        /// including a missing key, a missing constructor or a failed cast to IMoneyBill, is
        /// swallowed. Null is returned in those cases.
        /// </summary>
        public IMoneyBill GetBill()
        {
            IMoneyBill bill = null;
            try
            {
                Type type = Type.GetType((string)VchConfig.VchClassType[Form.ServerContext["VchType"].ToString()]);
                if (type  == null)
                {
                    UIUtils.CheckAlert(true, "客户端单据类型不在定义范围，不能打开单据！");
                    Form.Close();
                }
                else
                {
                    bill = (IMoneyBill)Activator.CreateInstance(type, Form, Service);
                }
            }
            catch
            {
            }
            return bill;
        }
        internal void OnFormChange(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The BillModified flag set here is what OnFormClose checks before offering to save.
        /// </summary>
        internal void OnDataChange(object sender, EventArgs e)
        {
            _Bill.BillModified=true;
        }
        /// <summary>
        /// A modified bill cancels this close and asks the user with four buttons, whose indexes
        /// map to draft (0), post (1) and discard (2). Cancel (3) has no branch, so the page stays
        /// open.
        /// </summary>
        internal void OnFormClose(object sender, System.ComponentModel.CancelEventArgs e)
        {//单据验证 可以在这里做
            if (_Bill == null) return;
            if (_Bill.BillModified)
            {
                e.Cancel = true;
                String Title=String.Format("当前【{0}】已经发生改变，是否存盘？按[取消]键将不做任何处理返回到录入窗口。",Form.Title);
                MessageBox.Ask(Title, new String[] { "存为草稿", "  过账  ", "   否   ", "  取消  " },
                 delegate(int colse)
                 {

                     if (colse == 2)
                     {
                         //注意这里必须指定不询问
                         Form.Close(true);
                         // The close handler runs only on this discard path; the save paths do not
                         // call it here.
                         if (_CloseHandler!=null)
                         {
                             _CloseHandler(null);
                         }
                     }
                     else if (colse == 0)
                     {
                         // Saving respects the enabled state that InitServerContext gave the
                         // toolbar buttons; "0" is passed for the draft button and "1" for
                         // posting.
                         if (Form.btnSaveDraft.IsEnabled == false)
                             MessageBox.Show("没有保存草稿权限！");
                         else
                             _Bill.SaveBill("0");

                     }
                     else if (colse == 1)
                     {
                         if (Form.btnSaveStore.IsEnabled == false)
                             MessageBox.Show("没有过账权限！");
                         else
                             _Bill.SaveBill("1");
                     }
                    
                 });
            }
            else
            {
                // With no pending changes the close goes ahead and the handler is told at once.
                if (_CloseHandler != null) _CloseHandler(null);
            }
           

        }

        /// <summary>
        /// Each field-change handler first marks the bill as modified and then lets the bill react
        /// to the change.
        /// </summary>
        internal void OnGetVchNumber(object sender, EventArgs e)
        {
            OnDataChange(sender, e);
            _Bill.OnGetVchNumber(sender,e);
        }
        internal void OnBCtypeChange(object sender, EventArgs e)
        {
            OnDataChange(sender, e);
            _Bill.OnBCtypeChange(sender, e);
        }

        internal void OnEtypeChange(object sender, EventArgs e)
        {
            OnDataChange(sender, e);
            _Bill.OnEtypeChange(sender, e);
        }

        internal void OnBtypeChange(object sender, EventArgs e)
        {
            OnDataChange(sender, e);
            _Bill.OnBtypeChange(sender, e);
        }

        internal void OnCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            _Bill.OnCellRendering(sender, e);
        }

        /// <summary>
        /// Only marks the bill as modified; the column change itself is not passed on to the bill.
        /// </summary>
        internal void OnDataFiledChange(object sender, ColumnChangeEventArgs e)
        {
            OnDataChange(sender,e);
        }

        internal void OnGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            _Bill.OnGridCellBeginEdit(sender, e);
        }

        internal void OnGridSelectionBeforeChanged(object sender, EventArgs e)
        {

        }

        internal void OnTabPageClick(object sender, EventArgs e)
        {
            _Bill.OnTabPageClick(sender,e);
        }

        /// <summary>
        /// The clicked button's Tag carries the save mode string handed to SaveBill, the same form
        /// OnFormClose uses.
        /// </summary>
        internal void OnBillSave(object sender, EventArgs e)
        {
            _Bill.SaveBill((sender as Button).Tag.ToString());
        }

        internal void OnLoadBill(object sender, EventArgs e)
        {

        }
        internal void OnLoadBillFromBtn(object sender, EventArgs e)
        {
            // The Tag must parse as an integer; Convert.ToInt32 throws on anything else.
            string Tag = (sender as Button).Tag.ToString();
            _Bill.LoadBillFromBtn(Convert.ToInt32(Tag));

        }
        internal void OnAccountSubject(object sender, EventArgs e)
        {
            _Bill.OnShowAccountSubject();
        }

        /// <summary>
        /// Collects only the bctypeid, etypeid and btypeid values that are non-empty, each paired
        /// with its control's label, and opens ShowBillBaseInfoAction modally. If none is set, the
        /// alert fires and nothing opens.
        /// </summary>
        internal void OnShowBaseInfo(object sender, EventArgs e)
        {
            IHashObject PageParams = new HashObject();
            IHashObject saveData = Form.SaveData();
            if (!string.IsNullOrEmpty(saveData.GetValue<string>("bctypeid")))
            {
                PageParams["bctypeid"] = saveData.GetValue<string>("bctypeid");
                PageParams["bctypeid_label"] = VchUtils_BillCheck.GetControlLabel(Form.BCtype.Label, true);
            }
            
            if (!string.IsNullOrEmpty(saveData.GetValue<string>("etypeid")))
            {
                PageParams["etypeid"] = saveData.GetValue<string>("etypeid");
                PageParams["etypeid_label"] = VchUtils_BillCheck.GetControlLabel(Form.Etype.Label,true);
            }
            if (!string.IsNullOrEmpty(saveData.GetValue<string>("btypeid")))
            {
                PageParams["btypeid"] = saveData.GetValue<string>("btypeid");
                PageParams["btypeid_label"] = VchUtils_BillCheck.GetControlLabel(Form.Btype.Label,true);
            }
            if (UIUtils.CheckAlert(PageParams == null || PageParams.Count == 0, "没有可显示的单据基本信息。")) return;
            ShowBillBaseInfoAction BaseInfoAction = new ShowBillBaseInfoAction();
            BaseInfoAction.PageParams = PageParams;
            BaseInfoAction.ExecuteModal();
        }
        /// <summary>
        /// 系统消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnSendMessage(object sender, EventArgs e)
        {
            _Bill.OnVchSendMessage();

        }

        internal void OnPrintClick(object sender, EventArgs e)
        {
            // QuickPrint must be a boxed Boolean in the context.
            if ((Boolean)Form.ServerContext["QuickPrint"])
            {
                Form.PrintObject.PrintDirectly();
            }
            else
            {
                if (ClientSettings.PrintOnExecuteForReport)//解决客户端程序中断无反应
                {
                    ClientSettings.PrintOnExecuteForReport = false;
                    Form.btnPrintHidden.DoClick();
                    ClientSettings.PrintOnExecuteForReport = true;
                }
                else
                {
                    Form.btnPrintHidden.DoClick();
                }
            }
        }

        /// <summary>
        /// Sets DirectPrint from QuickPrint before the bill fills in the report's master data.
        /// </summary>
        internal void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            if ((Boolean)Form.ServerContext["QuickPrint"])
                Form.PrintObject.DirectPrint=true;
            else
                Form.PrintObject.DirectPrint = false;
            _Bill.doGetReportMasterData(sender, e);
        }
	}
}
