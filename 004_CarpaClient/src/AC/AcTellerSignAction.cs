/*
 * Drives a cashier-signature grid: it enables buttons from permission flags, colours rows and
 * hides checkboxes, keeps a comma-separated list of billnumberid values in nbillids, and sends
 * that list with a sign or cancel flag to the service's Sign call. Sign and CancelSign rebuild
 * nbillids from the grid's selected items and call DoSign. DoSign's result code refreshes the
 * grid, shows an error, or asks for confirmation through SignHint, which sets jump to 1 and calls
 * DoSign again with the flag kept in signFlag. BatchSign takes the same path through DoBatchSign
 * with ifbatch set to 1. doGridRefresh opens an input dialog whose Ok handler replaces the query
 * conditions and clears nbillids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaClient.AC;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using System.Collections;
using Carpa.Net;




namespace CarpaClient.AC
{
    public class AcTellerSignAction : ReportBasePager<AcTellerSignForm,CarpaServer.AC.Proxy.AcTellerSignServiceProxy>
    {
        /// <summary>
        /// Comma-separated billnumberid values with no trailing comma, sent as billids. It is
        /// written by the checkbox handler, the sign entry points and doGridRefresh, and cleared by
        /// the DoSign callback after success; for example, ticking rows with ids 5 and 9 gives
        /// "5,9".
        /// </summary>
        string nbillids = string.Empty;
        
        public AcTellerSignAction(AcTellerSignForm form) : base(form) { }
        
       

        public AcTellerSignAction() { }
               
      /// <summary>
      /// Runs base.Initialize first, then enables each button only when its matching Limit flag is
      /// set, so signing, cancelling, batch signing and loading are permitted separately.
      /// </summary>
      public override void Initialize()
        {
                  
            base.Initialize();
            Form.sign.IsEnabled = Limit.LIMIT_VOUCHER_CASHIERSIGNATURE; 
            Form.cancelsign.IsEnabled = Limit.LIMIT_VOUCHER_CASHIERSIGNATURE_CANCEL;
            Form.batchsign.IsEnabled = Limit.LIMIT_VOUCHER_CASHIERSIGNATURE_BATCH;
            Form.loadvoucher.IsEnabled = Limit.LIMIT_VOUCHER_CASHIERSIGNATURE_SEARCH;
            
        }
           

          /// <summary>
          /// Report export and printing are gated by their own permissions, separate from the
          /// signing permissions set in Initialize.
          /// </summary>
          public override bool ExportLimit()
         {
             return Limit.LIMIT_CASHIERSIGNATURESEARCH_EXPORT;
         }

         public override bool PrintLimit()
         {
             return Limit.LIMIT_CASHIERSIGNATURESEARCH_PRINT;
         }



         /// <summary>
         /// Does nothing without the search permission or a selected hash row. It opens the row's
         /// voucher modally, using SpecialtyUIVoucherBill when SysData.NewVoucherShow is set and
         /// VoucherBillAction otherwise. Both paths pass the row's nid as BillnumberId, and only
         /// the first also passes the current query conditions.
         /// </summary>
         internal void doShowBill(object sender, EventArgs e)
         {
             if (!Limit.LIMIT_VOUCHER_CASHIERSIGNATURE_SEARCH) return;
             IHashObject row = Form.grid.SelectedRowData as IHashObject;
             if (row == null) return;
             if (SysData.NewVoucherShow)  //新凭证显示按钮
             {
                 SpecialtyUIVoucherBill voucherForm = new SpecialtyUIVoucherBill();
                 voucherForm.PageParams.Add("BillnumberId", row["nid"]);
                 voucherForm.PageParams.Add("showsourcebill", "1");
                 voucherForm.PageParams.Add("isquerymodify", "-1");
                 voucherForm.PageParams.Add("queryauditatype", "1");
                 voucherForm.PageParams.Add("queryconditions", Form.queryconditions.Value);
                 if (row.GetValue<int>("billtype") == 192)//根据billtype判断数据是否属于外帐数据
                     voucherForm.PageParams.Add("IsReadOnly", 1);
                 voucherForm.Width = 1024;
                 voucherForm.Height = 600;
                 voucherForm.ShowModal();
             }
             else
             {
                 PageAction action = ObjectFactory.Create<PageAction>(typeof(VoucherBillAction));
                 action.PageParams.Add("BillnumberId", row["nid"]);
                 action.PageParams.Add("showsourcebill", "1");
                 action.PageParams.Add("isquerymodify", "-1");
                 action.PageParams.Add("queryauditatype", "1");
                 if (row.GetValue<int>("billtype") == 192)//根据billtype判断数据是否属于外帐数据
                     action.PageParams.Add("IsReadOnly", 1);
                 action.Form.Width = 970;
                 action.Form.Height = 600;
                 action.ExecuteModal();
             }
         }


         /// <summary>
         /// Walks the bound list by index, so i matches the grid row index given to
         /// SetRowCheckBoxVisible. Every row whose billnumberid is null has its selection checkbox
         /// hidden, so it can't be ticked.
         /// </summary>
         internal void doAfterDataBind(object sender, EventArgs e)
         {
             IList data = Form.grid.DataSource;
             DataGrid dgSign = sender as DataGrid;
             Galbenia.Windows.Controls.Column cl = Form.grid.Columns["selected"] as Column;
             IHashObject rowdata;

             for (int i = 0; i < data.Count; i++)
             {
                 rowdata = data[i] as IHashObject;
                 if (rowdata["billnumberid"] == null)
                     dgSign.SetRowCheckBoxVisible(i, cl, false);
             }
         }

         /// <summary>
         /// Fires when a column value changes and passes the row's current selected value to
         /// setnBillIds, keeping nbillids in step with the ticks.
         /// </summary>
         internal void doBillids(object sender, ColumnChangeEventArgs e)
         {
             IHashObject currentRow = e.RowData as IHashObject;          
             setnBillIds(currentRow.GetValue<bool>("selected"), currentRow);    
         }


         /// <summary>
         /// When a row is ticked, its billnumberid is appended unless AppUtilsClient.ListContains
         /// already finds it, so ids stay unique. When a row is unticked, the list is rebuilt
         /// without that id: "5,9,12" minus 9 gives "5,12". A null billnumberid is ignored when
         /// adding, but when removing it matches nothing, so nbillids becomes empty.
         /// </summary>
         private void setnBillIds(bool rowSelected,IHashObject rowData)
         {
             if (rowSelected)
             {
                 if (rowData["billnumberid"] != null && !AppUtilsClient.ListContains(nbillids, rowData["billnumberid"].ToString()))
                 {
                    
                     nbillids = string.IsNullOrEmpty(nbillids) ? rowData["billnumberid"].ToString() : nbillids + ","
                               + rowData["billnumberid"].ToString();
                 }
             }
             else
             {
                 string newStr = string.Empty;
                 string[] strList = nbillids.Split(',');
                 for (int i = 0; i < strList.Length; i++)
                 {
                     if (rowData["billnumberid"]!=null&&strList[i].ToString()!= rowData["billnumberid"].ToString())
                     {
                         newStr = string.IsNullOrEmpty(newStr) ? strList[i].ToString() : newStr + "," + strList[i].ToString();
                     }
                 }
                 nbillids = newStr;
             }
         }

         /// <summary>
         /// Rows with an empty teller value are drawn green and all other rows blue; null or empty
         /// rows keep the default colour.
         /// </summary>
         internal void doRending(object sender, DataGridRowRenderingEventArgs e)
         {
             IHashObject rowdata =  e.RowData as IHashObject;
             if (rowdata == null || rowdata.Count <= 0)
                 return;
             if (string.IsNullOrEmpty(rowdata.GetValue<string>("teller")))
                 e.TextColor = "green";
             else
                 e.TextColor = "blue";
         }

         /// <summary>
         /// Rebuilds nbillids from the grid's selected items, not from the checkbox-tracked list,
         /// using "0" when a row has no billnumberid. The trailing comma is then stripped, so
         /// selected rows 5 and 9 give "5,9," and then "5,9".
         /// </summary>
         internal void Sign(object sender, EventArgs e)
         {
             IList selItemList = Form.grid.SelectedItems;
             nbillids = "";//初始化为空
             foreach (IHashObject item in selItemList)
             { 
                nbillids += item.GetValue<string>("billnumberid","0") + ",";
             }
             nbillids = nbillids.TrimEnd(',');
             // Only an empty selection leaves the list empty, since rows without an id still add
             // "0"; in that case a message is shown and nothing is sent.
             if (nbillids == "")
             {
                 MessageBox.Show("未选择凭证！");
                 return;
             }

             DoSign(1);
         }

         /// <summary>
         /// Sends one non-batch sign request, where flag 1 signs and 0 cancels. The flag is saved
         /// in signFlag so a confirmed retry from SignHint repeats the same operation. jump is sent
         /// as it stands: 0 on a fresh request and 1 after a confirmation.
         /// </summary>
         private void DoSign(int flag)
         { 
             signFlag = flag;
             IHashObject data = new HashObject();
             // stypeid is read from the current query conditions, so Form.queryconditions.Value
             // must hold an IHashObject before signing.
             data["stypeid"] = (Form.queryconditions.Value as IHashObject)["stypeid"];
             data["billids"] = nbillids;
             data["ifbatch"] = 0;
             data["flag"] = flag;
             data["jump"] = jump;
             string message = string.Empty;
             Service.ShowWaiting(Form, flag == 0 ? "出纳反签字中……" : "出纳签字中……");
             // Code 0 refreshes the grid and resets jump and nbillids. Codes -1, -2, -3 and -13
             // ask for confirmation through SignHint. Codes -4, -11, -12, -14 and -16 reset jump
             // once their message is closed, while -15 only shows a message and leaves jump as it
             // was. Any other code does nothing, and on every non-zero code nbillids is kept, so a
             // retry resends the same ids.
             Service.Sign(data, delegate(int result)
             {
                 switch (result)
                 {
                     case 0:
                         new MessageBoxDelegate().doMessageBoxRefreshGrid(flag == 0 ? "取消签字操作完成" : "签字操作完成", Form.grid);
                         jump = 0;
                         nbillids = "";
                         break;
                     case -1:
                         message = "出纳期间与总账期间不一致，无法出纳签字，确认后继续";
                         SignHint(message);
                         break;
                     case -2:
                         message = "出纳系统已经完成相应日期的日结，无法生成日记账，确认是否继续完成签字？";
                         SignHint(message);
                         break;
                     case -3:
                         message = "不能登入日记账，反日结后才能登入，确认后继续";
                         SignHint(message);
                         break;
                     case -4:
                         MessageBox.Show("选中凭证对应分支机构在出纳管理中未结束初始化", delegate
                         {
                             jump = 0;
                         });
                         break;
                     case -11:
                         MessageBox.Show("选中凭证中存在已月结期间凭证，请取消勾选", delegate
                         {
                             jump = 0;
                         });
                         break;
                     case -12:
                         MessageBox.Show("选中凭证中存在已签字凭证，请取消勾选", delegate
                         {
                             jump = 0;
                         });
                         break;
                     case -13:
                         message = "出纳系统已经完成相应日期的日结，请确认是否继续？";
                         SignHint(message);
                         break;
                     case -14:
                         MessageBox.Show("选中凭证中存在未签字凭证，无法反签字！", delegate
                         {
                             jump = 0;
                         });
                         break;
                     case -15:
                         MessageBox.Show("已日结，不能反签字");
                         break;
                     case -16:
                         MessageBox.Show("选中凭证中存在已生成的银行日记账已勾对，无法反签字！", delegate
                         {
                             jump = 0;
                         });
                         break;

                 }
             });
         }
        
         /// <summary>
         /// On confirmation, sets jump to 1 and reruns DoSign with the saved signFlag and the
         /// unchanged nbillids.
         /// </summary>
         private void SignHint(string message)
         {
             MessageBoxConfirm.ConfirmOk(message, () =>
             {
                 jump = 1;
                 DoSign(signFlag);
             });
         }
         /// <summary>
         /// Collects ids the same way as Sign, but calls DoSign(0) so the selected vouchers are
         /// unsigned.
         /// </summary>
         internal void CancelSign(object sender, EventArgs e)
         {
             IList selItemList = Form.grid.SelectedItems;
             nbillids = "";//初始化为空
             foreach (IHashObject item in selItemList)
             {
                 nbillids += item.GetValue<string>("billnumberid", "0") + ",";
             }
             nbillids = nbillids.TrimEnd(',');
             if (nbillids == "")
             {
                 MessageBox.Show("未选择凭证！");
                 return;
             }

             DoSign(0);


         }
       

         /// <summary>
         /// Builds nbillids like Sign but has no empty-selection check, so an empty list is passed
         /// on to DoBatchSign as is.
         /// </summary>
         internal void BatchSign(object sender, EventArgs e)
         {
             IList selItemList = Form.grid.SelectedItems;
             nbillids = "";//初始化为空
             foreach (IHashObject item in selItemList)
             {
                 nbillids += item.GetValue<string>("billnumberid","0") + ",";
             }
             nbillids = nbillids.TrimEnd(',');
             IHashObject hashdata = new HashObject();
             DoBatchSign(hashdata);
         }

         /// <summary>
         /// Always sends flag 1 with ifbatch 1 and the current jump, and takes stypeid from
         /// PageParams rather than from the query conditions. A result of 0 refreshes the grid.
         /// Codes -4, -15 and -16 get their own messages and every other code shows a generic
         /// failure, with no confirmation retry and no reset of jump or nbillids.
         /// </summary>
         private void DoBatchSign(IHashObject data)
         {
             data["stypeid"] = PageParams["stypeid"];
             data["billids"] = nbillids;
             data["ifbatch"] = 1;
             data["flag"] = 1;
             data["jump"] = jump;
             Service.ShowWaiting(Form, "批量签字中……");
             Service.Sign(data, new WebServiceSucceedEventHandler<int>(delegate(int result)
             {
                 if (result == 0)
                  {
                      new MessageBoxDelegate().doMessageBoxRefreshGrid("批量签字完成", Form.grid);
                      return;
                  }
                  switch (result)
                  {
                      case -4:
                          MessageBox.Show("对应分支机构在出纳管理中未结束初始化");
                          break;
                      case -15:
                          MessageBox.Show("已日结，不能反签字");
                          break;
                      case -16:
                          MessageBox.Show("存在已生成的银行日记账已勾对，无法反签字！");
                          break;
                      default:
                          MessageBox.Show("发生异常，批量签字失败！");
                          break;
                  }
            }));
         }

         /// <summary>
         /// Opens AcTellerSignInputAction modally with notre set to 1. When its form raises Ok, the
         /// saved data becomes the new query for this grid.
         /// </summary>
         internal void doGridRefresh(object sender, EventArgs e)
         {
             IHashObject hashdata = new HashObject();
             hashdata["notre"] = 1;
             PageAction action = ObjectFactory.Create<PageAction>(typeof(AcTellerSignInputAction));
             action.PageParams = hashdata;
             action.ExecuteModal();
             action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
             {
                 IHashObject query = action.Form.SaveData();
                 // The grid pager is refreshed with the query before operatorid, the stype fields
                 // and the paging fields are added to that same object.
                 GridPagerRefresh.doGridPagerRefresh(query, "", "", Form.grid);
                 query["operatorid"] = UserInfo.UserID;
                 // When SysData.IfSType is off, the branch filter is forced to a fixed stypeid
                 // with an empty stypeid1.
                 if (!SysData.IfSType)
                 {
                     query["stypeid"] = "00001";
                     query["stypeid1"] = "";
                 }
                 query["nPageCol"] = -1;
                 query["nPageColSize"] = 200000;

                 Form.queryconditions.Value = query;
                 // Clearing nbillids drops ids tracked from ticks in the previous result set.
                 nbillids = string.Empty;
             };
         }


       
        /// <summary>
        /// Loads the form layout from AC/AcTellerSign.gaml.
        /// </summary>
        protected override CarpaClient.AC.AcTellerSignForm CreateForm()
        {
            return GamlReader.LoadForm<AcTellerSignForm>("AC/AcTellerSign.gaml");
        }
        //签字调用存储过程提示
        private int jump = 0;
        //当前签字或反签字标志
        private int signFlag = 1;

        /// <summary>
        /// Ticks every saved row whose billdate is not null and writes it back at that row's index
        /// in DataSource; rows without a billdate keep their state. nbillids is not changed here.
        /// </summary>
        internal void doCheckCk(object sender, EventArgs e)
        {
            IList data = Form.grid.SaveData();
            if (data == null || data.Count <= 0)
                return;

            IHashObject rowdata;
            for (int i = 0; i < data.Count; i++)
            {
                rowdata = data[i] as IHashObject;
                if(rowdata.GetValue<string>("billdate")!= null)
                {
                    rowdata["selected"] = true;
                    Form.grid.ModifyRowData(Form.grid.DataSource.IndexOf(rowdata), rowdata,true);
                }
            }
        }

        /// <summary>
        /// Maps a batch-sign result code to a message exactly as the DoBatchSign callback does: 0
        /// refreshes the grid, -4, -15 and -16 have their own messages, and any other code shows
        /// the generic failure.
        /// </summary>
        private void dxw(int result)
        {
            if (result == 0)
            {
                new MessageBoxDelegate().doMessageBoxRefreshGrid("批量签字完成", Form.grid);
                return;
            }
            switch (result)
            {
                case -4:
                    MessageBox.Show("对应分支机构在出纳管理中未结束初始化");
                    break;
                case -15:
                    MessageBox.Show("已日结，不能反签字");
                    break;
                case -16:
                    MessageBox.Show("存在已生成的银行日记账已勾对，无法反签字！");
                    break;
                default:
                    MessageBox.Show("发生异常，批量签字失败！");
                    break;
            }
        }

         
        
    }
}
