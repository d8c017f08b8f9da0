/*
 * Drives an opening-balance payables addition bill form, loading it from its markup and adapting
 * shared money-bill behaviour to it. The hidden field hdnGridReadOnly decides, through _refreshUI,
 * whether header controls and the grid are editable. Several public handlers wrap base commands
 * and call them only while the matching button is visible and enabled, so invoking a handler does
 * nothing when its button is hidden or disabled. Save validation runs in two stages: detail
 * amounts in doSaveCheck, and settled versus total amounts in doIniSaveCheck for opening bills.
 * When the page opens with isini "1" plus a "dr" key, OnLoaded starts the import flow.
 */
using System;
using System.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;
using System.Windows;
using CarpaClient.Plug;
using System.Collections.Generic;
namespace CarpaClient.Vch
{
    /// <summary>
    /// 期初应付增加单
    /// </summary>
	public class PayAddBillAction : MoneyBillAction<PayAddBillForm, PayAddBillServiceProxy>
	{
		public PayAddBillAction( PayAddBillForm form ) : base( form )
		{
		}

		public PayAddBillAction()
		{
		}

		protected override PayAddBillForm CreateForm()
		{
			// The form layout comes from the relative markup path, not from code.
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<PayAddBillForm>( "Vch/PayAddBill.gaml" );
		}

     
        public override void Initialize()
        {
            base.Initialize();
        }

        public override void _refreshUI()
        {
            // A value of "1" marks the bill as read-only (see the comment in DoUpFile). Any other
            // value, such as "0", leaves it editable.
            string readonlytag = this.Form.hdnGridReadOnly.Value.ToString();
            bool enable = ( readonlytag != "1" ) ? true : false;
            IControl[] array = {
                this.Form.BillDate, this.Form.BillCode,this.Form.Employee, 
                this.Form.Subsite,this.Form.Department, this.Form.Explain, 
                this.Form.Comment, this.Form.ShowHeadDetail,this.Form.UserCodeOrFullName,
                this.Form.QueryFilter,this.Form.QueryPtype,
                this.Form.btnSendMessage,this.Form.LoadAuditBill, 
                this.Form.LoadDraft,this.Form.VaildataDraft, 
                this.Form.VaildataSave,this.Form.Atypeid1CanSelect,this.Form.Currency,this.Form.NChargeOffTotal,
            };
            // The listed header controls follow enable together. The grid, close button and audit
            // marker get the opposite state, so the close button and audit marker appear only on
            // read-only bills.
            this.BatchEnabled( array, enable );
            Form.Grid.IsReadOnly = !enable;
            Form.btnClose.IsEnabled = !enable;
            Form.auditBill.IsVisible = !enable;
            if ( enable )
                RateVisible();
        }

		protected override void InitlizeIniBill()
		{
			base.InitlizeIniBill();

			Form.Title = "期初应付增加单";
			Pack.lblTitle.Text = "期初应付增加单";
			// Import stays visible only if it already was and the user holds the opening-bill
			// import right.
			Form.Import.IsVisible = Form.Import.IsVisible && Limit.LIMIT_INI_BILLS_IMPORT;

            Pack.NChargeOffTotal.IsReadOnly = true;

            // The settled-amount column is shown because doIniSaveCheck compares it with the row
            // total.
            Column column = Pack.Grid.FindColumn( "ncompletetotal" );
            if ( column != null )
            {
                column.IsVisible = true;
            }
		}

        protected override bool doSaveCheck(Bill data)
        {
            // Base checks run first, and the first failing check stops the save.
            if (!base.doSaveCheck(data))
                return false;
            if (UIUtils.CheckAlert(data.details == null || data.details.Count == 0, "没有填写单据明细！"))
                return false;
            for(int i = 0; i < data.details.Count; i++)
            {
                BillDetail detail = data.details[i];
                // The message uses __rowIndex + 1, so the row with index 0 is reported as row 1.
                // The loop stops at the first row whose total is null or zero.
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(detail.total), string.Format("{0}{1}{2}", "第", detail.__rowIndex + 1, "行没有填写金额！")))
                    return false;
            }
            return true;
        }
		public void doXxxx( object sender, EventArgs e )
		{
			if (Form.ShowHeadDetail.IsVisible && Form.ShowHeadDetail.IsEnabled)
			{
				doShowHeadDetail( sender, e );
			}
		}
		public void doModiBill1( object sender, EventArgs e )
		{
			if ( Form.modifyBill.IsVisible && Form.modifyBill.IsEnabled) doModiBill( sender, e );
		}

		public void doRedWord1( object sender, EventArgs e )
		{
			if ( Form.RedWord.IsVisible && Form.RedWord.IsEnabled) doRedWord( sender, e );
		}

		public void dobtnPrintRecord1( object sender, EventArgs e )
		{
			if ( Form.btnPrintRecord.IsVisible && Form.btnPrintRecord.IsEnabled) dobtnPrintRecord( sender, e );
		}

		public void dobtnBillLog1( object sender, EventArgs e )
		{
			if ( Form.btnBillLog.IsVisible && Form.btnBillLog.IsEnabled) base.dobtnBillLog( sender, e );
		}

		public void DoUpFile( object sender, EventArgs e )
		{
			// Uploading also requires the bill assistant bar to be visible.
			if ( Form.btnUpFile.IsVisible && Form.btnUpFile.IsEnabled&& Form.BillAssistant.IsVisible )
			{
				HashObject pageParams = new HashObject();
				pageParams[ "readonly" ] = Form.hdnGridReadOnly.Value.ToString(); //单据颗粒权限是否只读
				pageParams[ "billtype" ] = Form.BillType.Value;
				pageParams[ "billindextype" ] = 0;
				pageParams[ "billnumberid" ] = Form.BillNumberId.Value; //单据颗粒
				pageParams[ "guid" ] = Pack.BillGuid;
				var action = ObjectFactory.Create<CarpaClient.QP.Vch.QP_BillUpFileAction>( typeof( CarpaClient.QP.Vch.QP_BillUpFileAction ) );
				// Parameters are copied into the upload action before it is shown.
				pageParams.CopyTo( action.PageParams );
				action.ExecuteModal();
				action.Form.Ok += ( s1, e1 ) =>
				{
					// The attachment popup is always cleared. It is rebuilt only when the dialog
					// reports a positive upload count.
					FloatingControlImplement.ClearInCludeFilePopup( Form );//清除附属工具条的附件弹出层
					IHashObject upData = action.GetUpData;
					if ( upData.GetValue<int>( "count", 0 ) > 0 )
					{
						base.doFormChange( Form, null );//生成附件弹出层
						FloatingControlImplement.CreatePopupIncludeFile(Pack.Form,CarpaServer.Common.Proxy.BillState.HaveUpload);
					}
				};
			}
		}

        protected override bool doIniSaveCheck(IHashObject data)
        {
            // Only opening bills (isini "1") check settled amounts. Other bills pass straight
            // through.
            if (PageParams.GetValue<string>("isini") == "1")
            {
                IList list = this.Form.Grid.SaveData();
                for(int i = 0; i < list.Count; i++)
                {
                    decimal result = 0;
                    decimal result2 = 0;
                    IHashObject item = (IHashObject)list[i];
                    // A failed parse leaves the value at 0. For example, ncompletetotal 120 with
                    // ntotal 100 raises the alert for list position i + 1. This numbering uses the
                    // list position, unlike the __rowIndex used in doSaveCheck.
                    decimal.TryParse(item.GetValue<string>("ncompletetotal"), out result);
                    decimal.TryParse(item.GetValue<string>("ntotal"), out result2);
                    if (UIUtils.CheckAlert(result > result2, "单据第{0}行已结算原币金额不能大于原币金额！", i + 1))
                        return false;
                }
            }
            return true;
        }

        protected override void CurrencyChangeCustom(object sender, EventArgs e)
        {
            // ContainsKey is tested first, so pages without the isini parameter skip the column
            // recalculation.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
            {
                SetColumnTotalMoney();
            }
        }

        public void ImportData( object sender, EventArgs e )
		{
			// The activation condition goes to CheckError before any import registration is made.
			UIUtils.CheckError( Service.IfValidateAccount() == false, "您的账套没有被激活，不允许导入数据，请确认后重试！" );
			var param = new HashObject();
			param.Add( "UserID", UserInfo.UserID );
			// The guid returned for these parameters links the template configuration sent next to
			// this registration.
			string guid = CarpaClient.ImportOCX.ImportUtils.Add(param);
			CarpaClient.ImportOCX.ImportUtils.SendConfigData( "期初应付增加单导入模板.xml", guid );
		}

		internal void OnLoaded( object sender, EventArgs e )
		{
			if ( PageParams.ContainsKey( "isini" ) && PageParams.GetValue<string>( "isini" ) == "1" && PageParams.ContainsKey( "dr" ) )
			{
				ImportData( sender, e );
			}
		}

        protected override void InitlizeDataGrid(DataGrid[] dataGrids)
        {
            // The incoming array is ignored, and only the main grid is initialised.
            base.InitlizeDataGrid(new DataGrid[] { this.Form.Grid });
            XWSelectorColumn[] columns = GetXWSelector(this.Form.Grid);
            if (columns == null)
            {
                return;
            }
            XWSelectorColumn[] array = columns;
            XWSelectorColumn column2;
            for (int i = 0; i < array.Length; i++)
            {
                column2 = array[i];
                CarpaClient.Common.BtypeColumnSelector input = column2.Selector as CarpaClient.Common.BtypeColumnSelector;
                // Selectors other than BtypeColumnSelector are left untouched.
                if (input == null)
                {
                    continue;
                }
                else
                {
                    // Each partner selector is bound back to this action's pack, grid,
                    // after-selection callback and row converter. Its captions are set to the
                    // provider type.
                    input.Pack = this.Pack;
                    input.grid = this.Pack.Grid;
                    input.AfterRunner = new DAfterRunner(this.AfterPTypeSelector);
                    input.ToRowData = new RowDataConverter(this.ToRowData);
                    input.captionType = CarpaServer.Utils.Proxy.BtypeTypeEnum.provider;
                }

            }
           
        }
	}
}
