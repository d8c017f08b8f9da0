/*
 * A small dialog that takes a code and name range used to filter one kind of record. The "dbname"
 * page parameter picks the title and the two field labels from a fixed table of label triples.
 * Confirming closes the dialog through the form's OK path.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows;
using System.Windows.Input;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Common
 {
     public class BaseFilterRangePtypeAction : PageAction<BaseFilterRangePtypeForm, BaseFilterRangePtypeServiceProxy>
     {
         /// <summary>
         /// 加载完之后界面上的事件
         /// </summary>
         public override void Initialize()
         {
             base.Initialize();
             // GetDescription always returns three strings: title, code label and name label. An
             // unknown dbname gives three empty strings, so the title is then just ">>>".
             String[] des = GetDescription(PageParams["dbname"].ToString());
             Form.Title = ">>>" + des[0];
             Form.userCode.Label = des[1];
             Form.fullName.Label = des[2];
             // When IfSType is on, both input fields are widened to 200.
             if (SysData.IfSType)
             {
                 Form.userCode.Width = 200;
                 Form.fullName.Width = 200;
             }
         }

         /// <summary>
         /// 根据传过来的不同dbname值加载不同的lable文本
         /// </summary>
         /// <param name="dbName"></param>
         /// <returns></returns>
         private String[] GetDescription(String dbName)
         {
             // The table is rebuilt on every call. Each key must be added only once, because
             // Dictionary.Add throws on a duplicate key. Each branch below therefore adds
             // "jsbtype" exactly once.
             Dictionary<string, string[]> FRCR = new Dictionary<string, string[]>();
             FRCR.Add("ptype", new String[] { "请输入商品的筛选范围", "商品编号：", "商品名称：" });
             FRCR.Add("btype", new String[] { "请输入单位的筛选范围", "单位编号：", "单位名称：" });
             FRCR.Add("jtype", new String[] { "请输入客户的筛选范围", "客户编号：", "客户名称：" });
             FRCR.Add("gtype", new String[] { "请输入供货商的筛选范围", "供货商编号：", "供货商名称：" });
             FRCR.Add("stock", new String[] { "请输入仓库的筛选范围", "仓库编号：", "仓库名称：" });
             FRCR.Add("employee", new String[] { "请输入职员的筛选范围", "职员编号：", "职员名称：" });
             FRCR.Add("employee1", new String[] { "请输入业务员的筛选范围", "业务员编号：", "业务员名称：" });
             FRCR.Add("checke", new String[] { "请输入制单人的筛选范围", "制单人编号：", "制单人名称：" });
             FRCR.Add("department", new String[] { "请输入部门的筛选范围", "部门编号：", "部门名称：" });
             FRCR.Add("areatype", new String[] { "请输入地区的筛选范围", "地区编号：", "地区名称：" });
             FRCR.Add("parid", new String[] { "请输入查询条件", "筛选编号：", "筛选名称：" });
             FRCR.Add("posbankrate", new String[] { "请输入银行费率的筛选范围", "编号：", "名称：" });
             FRCR.Add("salesman", new String[]{ "请输入查询条件", "业务员编号：", "业务员名称：" });             


             // If "fromPage" is missing it defaults to "", so only the priceTrack caller reaches
             // the server-context check.
             if (PageParams.GetValue<string>("fromPage","")=="priceTrack")//进价变动追踪
             {
                 // A btype_value of "0" keeps the settlement-unit wording. Any other value
                 // switches the labels to the trading-unit wording.
                 if (ServerContext["btype_value"].ToString() == "0")
                 {
                     FRCR.Add("jsbtype", new String[] { "请输入结算单位的筛选范围", "结算单位编号：", "结算单位名称：" });
                 }
                 else
                 {
                     FRCR.Add("jsbtype", new String[] { "请输入往来单位的筛选范围", "往来单位编号：", "往来单位名称：" });
                 }
             }
             else
             {
                 FRCR.Add("jsbtype", new String[] { "请输入结算单位的筛选范围", "结算单位编号：", "结算单位名称：" });
             }

             // The scan compares keys by exact, case-sensitive string match, in the same way a
             // direct key lookup would. For example, "Ptype" matches nothing and falls through to
             // the empty triple.
             foreach (KeyValuePair<string, string[]> Pair in FRCR)
             {
                 if (Pair.Key == dbName)
                     return Pair.Value;
             }
             return new String[] { "", "", "" };
         }
         /// <summary>
         /// 确认按钮事件
         /// </summary>
         /// <param name="sender"></param>
         /// <param name="e"></param>
         public void doConfirm(object sender, EventArgs e)
         {
                        
             // Confirming only closes the dialog as accepted. The entered range is read from the
             // form by whoever opened it.
             Form.DoOk();
         }
         public BaseFilterRangePtypeAction(BaseFilterRangePtypeForm form) : base(form)
         {
         }

         public BaseFilterRangePtypeAction()
         {
         }
         /// <summary>
         /// 创建页面UI
         /// </summary>
         /// <returns></returns>
         protected override BaseFilterRangePtypeForm CreateForm()
         {
             return Galbenia.Windows.Gaml.GamlReader.LoadForm<BaseFilterRangePtypeForm>("Common/BaseFilterRangePtype.gaml");
         }


     }
 }
