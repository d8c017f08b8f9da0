/*
 * Reads the sale query input form and opens either the buy or the sale query page with the chosen
 * filters. doConfirm picks the target action from buyType and builds a new parameter set from
 * fixed values, form fields and this page's own parameters. It fills the date range according to
 * saleflag, copies the result into the target's PageParams, then closes the form.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Buy;
using CommonAttribute;

namespace CarpaClient.Sale
{
    [ExtendMap()]
   public class saleQueryInputAction : ReportBasePager<saleQueryInputForm, CarpaServer.Sale.Proxy.saleQueryInputServiceProxy>
   {

        public override void Initialize()
        {
            // inputtype joins the two page parameters as text, so saleflag "2" and buyType "1"
            // give "21". It is set before base.Initialize runs.
            this.inputtype = this.PageParams.GetValue<string>("saleflag", string.Empty) + this.PageParams.GetValue<string>("buyType", string.Empty);
            base.Initialize();

            this.Form.stypeFullName.IsVisible = SysData.IfSType;
            this.Form.stypePanel.IsVisible = SysData.IfSType;

            // With saleflag 1 only one date is used (see doConfirm), so the end-date field gets a
            // different ReportField caption.
            if(this.Form.saleflag.Value.ToString() =="1")
                this.Form.enddate.ReportField = "查询时间";
        }

       //确定
       public void doConfirm(object sender, EventArgs e)
       {
           IHashObject param = this.Form.SaveData();
           PageAction action;
           if (param.GetValue<Int32>("buyType") == 1)
               action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Buy.BuyQueryBaseAction));
           else
               action = ObjectFactory.Create<PageAction>(typeof(SaleQueryBaseAction));
           IHashObject _newParam = new HashObject();
           _newParam["parid"] = "00000";
           _newParam["ktypeid"] = param["ktypeid"];
           _newParam["stypeid"] = param["stypeid"];
           

           this.PageParams.CopyTo(_newParam);

           // Values other than 1, 2 and 3 add no date entries.
           switch (param.GetValue<Int32>("saleflag"))
           {
               case 1:
                   // Saleflag 1 queries a single day, so enddate is used for both ends of the
                   // range.
                   _newParam["startdate"] = param["enddate"];
                   _newParam["enddate"] = param["enddate"];
                   break;
               case 2:
                   //解析数据列表的参数
                   String strDatelist = this.Form.DataList.Text;
                   // The period list text is split on 到 and on the parentheses. For "A 到 B (P)"
                   // this gives startdate "A", enddate "B" and periodname "(P)", with the
                   // parentheses kept.
                   String startdate = strDatelist.Substring(0, strDatelist.IndexOf("到")).Trim();
                   String enddate = strDatelist.Substring(strDatelist.IndexOf("到") + 1, strDatelist.IndexOf("(") - strDatelist.IndexOf("到") - 1).Trim(); ;
                   String periodname = strDatelist.Substring(strDatelist.IndexOf("("), strDatelist.IndexOf(")") - strDatelist.IndexOf("(") + 1);

                   _newParam["startdate"] = startdate;
                   _newParam["enddate"] = enddate;
                   _newParam["periodname"] = periodname;
                   break;
               case 3:
                   _newParam["startdate"] = param["startdate"];
                   _newParam["enddate"] = param["enddate"];
                   break;
           }
           //启用保存录入
            if (UserConfig.saveinput == true)
            { schemeEvent.DefaultSchemeRegClick(true); }

           // This is assigned after the page parameters were merged in, so it overrides any
           // iscountsendptype copied from them.
           _newParam["iscountsendptype"] = "1";
           _newParam.CopyTo(action.PageParams);

            // When the page was opened with notre 1, the form just closes without opening the
            // query page. Otherwise the query opens first and then the form closes.
            if (this.PageParams.GetValue<Int32>("notre") == 1)//已经结算统计
            {
                this.Form.DoOk();
            }
            else//统计送货方式，继续执行
            {
                action.ExecuteMDI();
                this.Form.DoOk();
            }
       }
       

       public saleQueryInputAction() { }
       public saleQueryInputAction(saleQueryInputForm form) : base(form) { }
       protected override saleQueryInputForm CreateForm()
       {
           return GamlReader.LoadForm<saleQueryInputForm>("Sale/saleQueryInput.gaml");
       }
   }
}
