/*
 * Drives an asset report page whose rows carry asset subjects on the left and liability or equity
 * subjects on the right. The date, branch and level, and zero-balance controls write into
 * PageParams and call Form.Refresh. doShowDetail is the main drill-down: the focused column picks
 * the left half (typeid, usercode, fullname) or the right half (typeid1, usercode1, fullname1) of
 * the row. Several checks can refuse the subject, after which the user confirms either a
 * fixed-asset history list or a detail report. doShowHistory opens a modal period selector whose
 * Ok event, through Form_Ok, opens the history report.
 */
using SelneFen.Account;
namespace CarpaClient.Account {

   using System;
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Controls.Primitives;
   using CarpaServer.Account.Proxy;
   using Carpa.Collections;
   using Galbenia.Windows.Common;
   using Galbenia.Windows.Controls;
   using Galbenia.Common;
   using Galbenia.Windows.Gaml;
   using CarpaClient.Common;
   using CarpaClient.Plug;
   using Control = Galbenia.Windows.Controls.Control;
   using MessageBox = Galbenia.Windows.Common.MessageBox;


   /// <summary>
   /// 报表查询模块 设计时生成
   ///<summary>
   public class Js_BassetReportBaseAction : ReportBasePager<Js_BassetReportBaseForm, Js_BassetReportBaseServiceProxy> {
      
      
      public override void Initialize() {
         base.Initialize();
         ((Control)(this.Form.sfullname)).IsVisible = SysData.IfSType;
         ((LabelBase)(this.Form.txtDate)).Text = ("截止" + this.PageParams.GetValue<string>("enddate"));
      }

      public override bool ExportLimit() {
      
         return Limit.LIMIT_ASSET_SEARCH_EXPORT;
         
      }

      public override bool PrintLimit() {
      
         return Limit.LIMIT_ASSET_SEARCH_PRINT;
         
      }

      
      public void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e) {
      	
      	  System.Collections.IList list= this.Form.grid.DataSource;
      	
      	  // Master data for the printed report comes from the first grid row, whose total is
      	  // supplied under both total and total1. With no rows, e.Data is left unset.
      	  if(list != null && list.Count >0)
      	  {
      	     IHashObject obj= new HashObject();
      	     
      	     object total = ((IHashObject)list[0])["total"];
      	     obj["total"] =total ;
      	     obj["total1"] =total ;
      	     
      	     e.Data=obj;
      	  }

      }

      /// <summary>
      ///  帮助
      ///<summary>
      public void doHelp(object sender, EventArgs e) {
         
         MessageBox.Show("双击报表左边两列时，只显示该【资产】类的对应科目的明细单据;\n\n双击报表右边两列时，只显示该【负债】类或【所有者权益】类的对应科目的明细单据;\n\n点击明细账按钮时，则要看之前鼠标点击的列来确定（默认显示资产类）！");
      
      }

      /// <summary>
      ///  查看明细
      ///<summary>
      public void doShowDetail(object sender, EventArgs e) 
      {
         Galbenia.Windows.Controls.Column currColumn = Form.grid.FocusedColumn;
         
         IHashObject rowData = Form.grid.SelectedRowData;
         
        if(rowData == null)
        {
           return;   
        }
         
         string usercode = "";
         string fullname = "";
         string dlkmName = "";
         // A comma-bounded list of user codes whose subjects cannot be drilled into. The outer
         // commas make the check for ",code," match whole codes only, so "02" matches while "0" or
         // "2" do not.
         string skmcode= ",90,987,02,2121,05,3101,3131,3141,";
         //固定资产查询类型
         string stypeid=string.Empty;
         
         // The fullname and total fields form the left half; any other focused column is treated
         // as the right half.
         if(currColumn.DataField == "fullname" || currColumn.DataField == "total")
         {  
            // A row without a left-side subject id ends here without a message.
            if(rowData["typeid"]== null)
            {
               return;  
            }
                
            usercode = Convert.ToString(rowData["usercode"]);
            usercode = usercode == null ? "" : usercode;
            fullname = rowData["fullname"].ToString().Trim();  
            
            stypeid=(rowData.GetValue<string>("typeid")).ToString();
             
            // Left-side subjects are always labelled as assets in the confirmation text.
            dlkmName = "资产类";   
         }
         else {
            if(rowData["typeid1"]==null)
            {
               return;   
            }
               
            usercode = rowData.GetValue<string>("usercode1");
            usercode = usercode == null ? "" : usercode;
            fullname = rowData["fullname1"].ToString().Trim(); 
                        
   
            
            stypeid=(rowData.GetValue<string>("typeid1")).ToString();
            
            // Right-side codes 05, 3101 and 3131 are labelled as owner's equity, and any other
            // non-empty code as liability. An empty code leaves the label empty.
            if(usercode.Length > 0){
               if(usercode == "05" || usercode == "3101" || usercode == "3131"){
                  dlkmName = "所有者权益类";
               }else{
                  dlkmName = "负债类";
               }
            } 
         }
         
         // When both code and name are empty, no subject was chosen, so an error is reported and
         // nothing opens.
         if(usercode == "" && fullname == "")
         {
            UIUtils.CheckError(true, "请选择相应科目查看明细！");
            return;
         }
         
         // Checks the code against skmcode, then checks the subject id against a fixed set of ids,
         // using the same message for both.
         UIUtils.CheckError(skmcode.Contains(string.Format(",{0},", usercode)), fullname + "科目不能查看明细！");
                             
      	  UIUtils.CheckError(
      	  stypeid=="0000100005" || stypeid=="0000200001" || stypeid=="00001" ||
      	  stypeid== "00002" || stypeid=="00005" || stypeid=="0000500002"
      	  || stypeid == "0000500005", fullname + "科目不能查看明细！");
         
         string info = "将会显示" + dlkmName + "【" + fullname + "】科目的明细单据\n\n是否确定继续 ？";
         
         // The service maps the subject id to its user code. When that code is 2211, only a
         // message is shown and no page opens.
         string fixusercode=Service.GetUserCode(stypeid);
         if(fixusercode == "2211"){
                  MessageBox.Show(fullname + "科目不能查看明细！");
               }else{
         //修改固定资产查询
         int result;
         // The fixed-asset service calls use the report's own branch id, which defaults to 00001
         // when absent, and not the row's subject id.
         string pageStypeid = this.PageParams.GetValue<string>("stypeid", "00001");
      	  // Only subject id 0000100002 goes through the fixed-asset data check; every other
      	  // subject goes straight to the detail confirmation.
      	  if(stypeid=="0000100002")
      	  {	  
      	  string endate=this.PageParams.GetValue<string>("enddate");
      	  
      	  int hidezero=this.PageParams.GetValue<int>("hidezero",0);
      	
         // GetDataCase looks at the report's end date, zero-hiding flag and branch. Result 2
         // refuses the drill-down, result 1 switches to the history list, and any other value
         // falls through to the ordinary detail confirmation.
         result=Service.GetDataCase(endate,hidezero,pageStypeid);
        
         
         //包含数据
         if(result==2)
         {
              Galbenia.Windows.Common.UIUtils.CheckError(true, "该合计包含固定资产项目和卡片数据，不能查看明细，请按分支机构分别查询");   
              return;
         }
         else if(result == 1)
         {
              // The history list needs its own search permission on top of the report's.
              if (!Limit.LIMIT_FIXED_HISTORY_SEARCH) 
            {
                UIUtils.CheckError(true, "当前用户没有权限查看【" + fullname + "】历史记录列表!");
                return;
            }    
            info = "将会显示" + dlkmName + "【" + fullname + "】历史记录列表\n\n是否确定继续 ？";
            
            MessageBox.Confirm(info,delegate(bool dx1)
         { 
            if (dx1) {
               string ids=Service.GetHistoryIds(pageStypeid,this.PageParams.GetValue<string>("enddate"));
               
               
               // An empty id list is replaced by -1, so the history page always receives a
               // non-empty ids value.
               ids=string.IsNullOrEmpty(ids) ? "-1":ids;
               IHashObject obj= new HashObject();
               obj["stypeid"]= pageStypeid;
               obj["dtypeid"]= "";
               obj["cardids"]= "";
               obj["categoryid"]= "";
              
               obj["businesstypeid"]= "";
               // The history page opens with empty card, category and business type filters, the
               // asset states listed here, and the ids found above.
               obj["assetsstate"]="1,2,3,4,5,";
               obj["ids"]=ids;
               
                PageAction varPageAction =	ObjectFactory.Create<PageAction>(typeof(Account.FixedassetscardHistoryAction));
                varPageAction.PageParams = obj;
                varPageAction.ExecuteMDI();
            }
         });
         // Returns so that the history path never also shows the detail confirmation.
         return;
         }
      	  }
         
         MessageBox.Confirm(info, delegate(bool result1) {
            // configid is set to 2 on the pager's query parameters whether or not the user
            // confirms.
            this.Form.grid.Pager.QueryParams["configid"]=2;
            
            if (result1) {
               // The detail page gets ASSET_SEARCH as its limit key. It is keyed by typeid or
               // typeid1, according to the column captured when the command started.
               this.Form.grid.Pager.QueryParams["limit"] = "ASSET_SEARCH";
               if((currColumn.DataField == "fullname" || currColumn.DataField == "total"))
               {
                  new DetailTwoTraveler("atypeid", "typeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(Account.Js_SaleListReportBASEAction)));
               }else
               {
                  new DetailTwoTraveler("atypeid", "typeid1").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(Account.Js_SaleListReportBASEAction)));
               }
            }
         });
         }
      }
      
      
      /// <summary>
      /// 历史详细信息
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      public void doShowHistory(object sender, EventArgs e)
      {
         PageAction pac = ObjectFactory.Create<PageAction>(typeof(Common.AtypeHistorySelectAction));
         // The selector starts from the report's current branch.
         pac.PageParams["stypeid"]=this.PageParams["stypeid"];
         pac.PageParams["sfullname"]=this.PageParams["sfullname"];
         pac.ExecuteModal();
         pac.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(Form_Ok);
      }
      private void  Form_Ok(object sender, System.ComponentModel.CancelEventArgs e)
      {
         // sender is the selector's form. The chosen period, year, branch and date range are read
         // from its PageParams and become the new page's whole parameter set.
         Form form=(Form)sender;
         IHashObject row=new HashObject();
         
         row["period"] = form.PageParams["period"];
         row["year"] = form.PageParams["year"];
         row["stypeid"] = form.PageParams["stypeid"];
         row["sfullname"] = form.PageParams["sfullname"];
         row["startdate"] = form.PageParams["startdate"];
         row["enddate"] = form.PageParams["enddate"];
         
         PageAction pac = ObjectFactory.Create<PageAction>(typeof(Js_BassetReportHistroyBaseAction));
         pac.PageParams=row;
         pac.ExecuteMDI();
      }

      /// <summary>
      /// 双击弹出类型选择
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      public void doShowStypeSelect(object sender, EventArgs e) {
         var action = ObjectFactory.Create<PageAction>(typeof(Account.AccountStypeInputAction));
         
         // The input parameter tells the selector which permission applies.
         action.PageParams["input"]="LIMIT_ASSET_SEARCH";
         
         // With branches enabled, the chosen stypeid, sfullname and leveal are copied back.
         // Without them, pro is set to v31 and only leveal is copied back. In both cases, the
         // report is refreshed on Ok.
         if(SysData.IfSType)
         {
            action.Form.Ok += delegate( object obj, System.ComponentModel.CancelEventArgs cancel) {
         
            IHashObject param = action.Form.SaveData();
         
            this.PageParams["stypeid"] = param.GetValue<string>("stypeid");
            this.PageParams["sfullname"] = param.GetValue<string>("sfullname");
            this.PageParams["leveal"] = param.GetValue<string>("leveal"); 
         
            this.Form.Refresh();
                              
           };
         
           action.ExecuteModal();
         
         }else{
         
            action.PageParams["pro"]="v31";
            action.Form.Ok += delegate( object obj, System.ComponentModel.CancelEventArgs cancel) {
         
            IHashObject param = action.Form.SaveData();
         
            this.PageParams["leveal"] = param.GetValue<string>("leveal");
            
            this.Form.Refresh();
                              
           };
         
           action.ExecuteModal();
         
         }
      }


      /// <summary>
      /// 日期选择
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      public void SearchDateClick(object sender, EventArgs e) {

         CommonHelper.GetDateRangeAssets(
            true, 
            (startdate, enddate) => {
               // Both dates are stored as strings, ifdate is set to 1 alongside them, and the end
               // date label is updated after the refresh.
               string startdateStr = DateToStr.doDateToStr(startdate, "");
               string enddateStr = DateToStr.doDateToStr(enddate, "");
               this.PageParams["startdate"] = startdateStr;
               this.PageParams["enddate"] = enddateStr;
               // 修改查询条件 20110622
               this.PageParams["ifdate"] = 1;
               this.Form.Refresh();
               // #118 增加截止日期
               this.Form.txtDate.Text = "截止" + enddateStr;
            });
      }

      /// <summary>
      /// 切换显示
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      internal void ToggleZeroClick(object sender, EventArgs e) {
         
         // Flips hidezero between 0 and 1, with any value other than 1 becoming 1. The button text
         // then names what the next click will do.
         int hidezero = this.PageParams.GetValue<int>("hidezero");
   
         if(hidezero == 1){
            this.Form.btnToggleZero.Text="隐藏余额0的项目";
            this.PageParams["hidezero"]=0;
         }else{
            this.Form.btnToggleZero.Text="显示余额0的项目";
            this.PageParams["hidezero"]=1;
         }
         
         this.Form.Refresh();
         
      }

      
      


      public Js_BassetReportBaseAction(Js_BassetReportBaseForm form) : base(form) {
      }

      public Js_BassetReportBaseAction() {
      }

      protected override Js_BassetReportBaseForm CreateForm() {
         // The page layout is loaded from its gaml file.
         return GamlReader.LoadForm<Js_BassetReportBaseForm>("Account/Js_BassetReportBase.gaml");
      }
   }
}
