/*
 * Opens modal selection dialogs for report query conditions and hands the chosen values back
 * through delegate callbacks. Most helpers create a page action for a dialog, fill its page
 * parameters, subscribe to the form's Ok event and then run the action modally, so results reach
 * the caller only from inside that event. The handler reads the form's saved data, or its form
 * parameters, by key and converts it to the types the delegate declares, often with empty-string
 * defaults. The class holds no fields, so nothing is shared between calls and each call builds its
 * own action.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using System.ComponentModel;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.Common
{
    public class CommonHelper
    {
        #region 显示查询条件-账套号
        public delegate void AccountTeamNoResult(int value, string teamno);

        /// <summary>
        /// 显示查询条件-账套号
        /// </summary>
        /// <param name="caption">Form标题</param>
        /// <param name="result">代理</param>
        public static void ShowAccountTeamNo(string caption, AccountTeamNoResult result)
        {
            // The caption reaches the account team-number dialog through its page parameters. The
            // Ok handler reads FormParams rather than SaveData, taking "value" as an int and
            // "teamno" as a string.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Account.AccountTeamNoAction));
            action.PageParams["caption"] = caption;

            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject data = action.Form.FormParams;
                result(data.GetValue<int>("value"), data.GetValue<string>("teamno"));
            };

            action.ExecuteModal();

        }
        #endregion

        #region 选择线型及出库条件
        public delegate void LineConditionResult(bool IsSelectAll, string typeid);
        /// <summary>
        /// 选择线型及出库条件
        /// </summary>
        public static void GetLineCondition(string dbname,string typeid, LineConditionResult resultCallBack)
        {
            // The handler is attached before ExecuteModal, so it is in place while the dialog is
            // open. An "intvalue" of 1 becomes the select-all flag and any other value gives
            // false, and "typeid" is returned through ToString.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ShowLineConditionAction));
            action.Form.Ok += delegate(object isender, CancelEventArgs ie)
            {
                IHashObject data = action.Form.SaveData();
                resultCallBack(data.GetValue<int>("intvalue") == 1, data["typeid"].ToString());
            };
            action.PageParams["dbname"] = dbname;
            action.PageParams["typeid"] = typeid;
            action.ExecuteModal();
        }
        #endregion

        #region 新版 查询条件 主要用于商品移动记录

        public delegate void NewStockLineResult(bool IsSelectAll, string typeid, bool IsItem, bool vpathVisible,string intItypeId);
        /// <summary>
        /// 选择线型及出库条件
        /// </summary>
        public static void GetLineCondition(string dbname, string typeid, NewStockLineResult resultCallBack)
        {
            // This overload is chosen by the NewStockLineResult delegate type. The stock-line
            // dialog returns five values: the select-all flag, type id, "showitem",
            // "vpathVisible", and intItypeId, which falls back to "0" when the field is absent.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.NewStockLineConditionAction));
            action.Form.Ok += delegate(object isender, CancelEventArgs ie)
            {
                IHashObject data = action.Form.SaveData();
                resultCallBack(data.GetValue<int>("intvalue") == 1, data["typeid"].ToString(), data.GetValue<bool>("showitem"), data.GetValue<bool>("vpathVisible"),data.GetValue<string>("intItypeId","0"));
            };
            action.PageParams["typeid"] = typeid;
            action.ExecuteModal();
        }
        #endregion

        #region 更多查询条件（交易系列、销售系列的报表）
        public delegate void LineMoreConditionResult(bool IsSelectAll);
        /// <summary>
        /// 选择线型及出库条件
        /// </summary>
        public static void GetLineMoreCondition(string dbname, string typeid, LineMoreConditionResult resultCallBack)
        {
            // Uses the same dialog and parameters as GetLineCondition, but passes back only the
            // select-all flag, true when "intvalue" equals 1.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ShowLineConditionAction));
            action.Form.Ok += delegate(object isender, CancelEventArgs ie)
            {
                IHashObject data = action.Form.SaveData();
                resultCallBack(data.GetValue<int>("intvalue") == 1);
            };
            action.PageParams["dbname"] = dbname;
            action.PageParams["typeid"] = typeid;
            action.ExecuteModal();
        }
        #endregion

        #region 明细查询条件（交易系列、销售系列的报表）
        public delegate void LineTwoConditionResult(bool IsSelectAll);
        /// <summary>
        /// 选择线型及出库条件
        /// </summary>
        public static void GetLineTwoCondition(string dbname, string fieldtypeid,string rowtypeid, LineTwoConditionResult resultCallBack)
        {
            // The row type id is sent to the dialog under the "typeid" key, and only the
            // select-all flag ("intvalue" == 1) comes back.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ShowLineConditionAction));
            action.Form.Ok += delegate(object isender, CancelEventArgs ie)
            {
                IHashObject data = action.Form.SaveData();
                resultCallBack(data.GetValue<int>("intvalue") == 1);
            };
            action.PageParams["dbname"] = dbname;
            action.PageParams["typeid"] = rowtypeid;
            action.ExecuteModal();
        }
        #endregion

        #region 选择开始结束日期
        public delegate void DateRangResult(object startdate, object enddate);
        /// <summary>
        /// 选择开始结束日期
        /// </summary>
        public static void GetDateRange(DateRangResult resultCallBack)
        {
            // Start and end dates are passed on as the raw objects from the saved data, with no
            // conversion, so the callback must handle whatever type the form stores.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GetDateRangeAction));
            action.Form.Ok += delegate(object isender, CancelEventArgs ie)
            {
                IHashObject data = action.Form.SaveData();
                resultCallBack(data["startdate"], data["enddate"]);
            };

            action.ExecuteModal();
        }
        /// <summary>
        /// 选择开始结束日期 带有一个Action
        /// </summary>
        public static void GetDateRange(DateRangResult resultCallBack, PageAction ThisAction)
        {
            // Opens the GetdateAction dialog seeded with the calling action's current start and
            // end dates.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GetdateAction));
            // Takes the lowercase "startdate" key when the caller's form parameters contain it and
            // the "startDate" key otherwise. The end date below follows the same rule.
            action.PageParams["startdate"] = (ThisAction.Form.PageParams.ContainsKey("startdate")) ? ThisAction.PageParams["startdate"] : ThisAction.PageParams["startDate"];
            action.PageParams["enddate"] = (ThisAction.Form.PageParams.ContainsKey("enddate")) ? ThisAction.PageParams["enddate"] : ThisAction.PageParams["endDate"];
            action.Form.Ok += delegate(object isender, CancelEventArgs ie)
            {
                IHashObject data = action.Form.SaveData();
                resultCallBack(data["startdate"], data["enddate"]);
            };

            action.ExecuteModal();
        }

        public static void GetDateRangeAssets(bool isAssets ,Action<object, object> action)
        {
            // When isAssets is true, the start date is cleared and hidden and the time-flag text
            // is changed, leaving only the end date to pick. The handler also blanks "startdate"
            // in the saved data, so the callback receives "" for it.
            GetDateRangeAction a = ObjectFactory.Create<GetDateRangeAction>(typeof(GetDateRangeAction));
            if (isAssets) {
                a.Form.startdate.Value=""; ;
                a.Form.startdate.Text="";
                a.Form.startdate.IsVisible = false;
                a.Form.timeflag.Text = "截止";
            }
            a.Form.Ok += delegate(object isender, CancelEventArgs ie)
            {
                IHashObject data = a.Form.SaveData();
                if(isAssets)
                    data["startdate"] = "";
                action(data["startdate"], data["enddate"]);
            };
            // "assets" is set to "1" whether or not isAssets is true.
            a.PageParams["assets"] = "1";
            a.ExecuteModal();
        }
        
        #endregion

        #region 选择开始结束日期 按销售天数
        /// <summary>
        ///  选择开始结束日期 按销售天数
        /// </summary>
        public delegate void DateRangResult_saleDay(object startdate, object enddate);
        /// <summary>
        /// 选择开始结束日期
        /// </summary>
        public static void DateRangResultSaleDay(DateRangResult_saleDay resultCallBack)
        {
            // Same flow as GetDateRange, but "saleflag" is set to 1 before the dialog runs. The
            // callback receives the raw start and end objects.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GetDateRangeAction));
            action.PageParams["saleflag"] = 1;
            action.Form.Ok += delegate(object isender, CancelEventArgs ie)
            {
                IHashObject data = action.Form.SaveData();
                resultCallBack(data["startdate"], data["enddate"]);
            };

            action.ExecuteModal();
        }
        /// <summary>
        /// 选择开始结束日期 带有一个Action
        /// </summary>
        public static void DateRangResultSaleDay(DateRangResult_saleDay resultCallBack, PageAction ThisAction)
        {
            // Combines the sale-day flag with the caller's current dates, using the same lowercase
            // or camel-case key choice as the GetDateRange overload that takes an action.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GetdateAction));
            action.PageParams["saleflag"] = 1;
            action.PageParams["startdate"] = (ThisAction.Form.PageParams.ContainsKey("startdate")) ? ThisAction.PageParams["startdate"] : ThisAction.PageParams["startDate"];
            action.PageParams["enddate"] = (ThisAction.Form.PageParams.ContainsKey("enddate")) ? ThisAction.PageParams["enddate"] : ThisAction.PageParams["endDate"];
            action.Form.Ok += delegate(object isender, CancelEventArgs ie)
            {
                IHashObject data = action.Form.SaveData();
                resultCallBack(data["startdate"], data["enddate"]);
            };

            action.ExecuteModal();
        }
        #endregion

        #region 选择排序条件
        public delegate void SortConditionResult(int sortvalue, string sorttype);

        /// <summary>
        /// 选择排序条件
        /// </summary>
        public static void GetSortCondition(string texts, string asccodes, string values, string sorttype, string sortvalue, SortConditionResult resultCallBack)
        {
            // Sends the texts, codes and values strings plus the current sort type and value to
            // the sort dialog. The handler converts "sortvalue" with Convert.ToInt32, so null
            // gives 0 and a non-numeric string throws FormatException.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ShowSortConditionAction));
            action.PageParams["texts"] = texts;
            action.PageParams["asccodes"] = asccodes;
            action.PageParams["values"] = values;
            action.PageParams["sorttype"] = sorttype;
            action.PageParams["sortvalue"] = sortvalue;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender, CancelEventArgs e)
            {

                IHashObject data = action.Form.SaveData();
                resultCallBack(Convert.ToInt32(data["sortvalue"]), data["sorttype"].ToString());
            };
        }
        #endregion

        #region 选择排序条件（查询后小界面）
        public delegate void SortSmallConditionResult(int sortvalue);

        /// <summary>
        /// 选择排序条件（查询后小界面）
        /// </summary>
        public static void GetSortSmallCondition(string texts, string asccodes, string values, SortSmallConditionResult resultCallBack)
        {
            // Small variant of the sort dialog: no current sort type or value is sent, and only
            // the converted "sortvalue" comes back.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ShowSortConditionAction));
            action.PageParams["texts"] = texts;
            action.PageParams["asccodes"] = asccodes;
            action.PageParams["values"] = values;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender, CancelEventArgs e)
            {
                IHashObject data = action.Form.SaveData();
                resultCallBack(Convert.ToInt32(data["sortvalue"]));
            };
        }
        #endregion

        #region 选择业务员
        public delegate void BaseFilterRangeResult(string usercode, string fullname, string entrycode);

        /// <summary>
        /// 选择业务员
        /// </summary>
        public static void GetBaseFilterRange(string dbname, BaseFilterRangeResult resultCallBack)
        {
            // Each of the three fields defaults to an empty string when it is absent from the
            // saved data, so the callback gets strings for usercode, fullname and entrycode.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BaseFilterRangeAction));
            action.PageParams["dbname"] = dbname;
            action.Form.Ok += delegate(object isender, CancelEventArgs ie)
            {
                IHashObject data = action.Form.SaveData();
                string usercode = data.GetValue<string>("usercode", string.Empty);
                string fullname = data.GetValue<string>("fullname", string.Empty);
                string entrycode = data.GetValue<string>("entrycode", string.Empty);
                resultCallBack(usercode, fullname, entrycode);
            };
            action.ExecuteModal();
        }
        #endregion

        #region 选择业务员（带上级菜单）
        public delegate void BaseFilterRangeParentNameResult(IHashObject obj);

        /// <summary>
        /// 选择业务员
        /// </summary>
        public static void GetBaseFilterRange(string dbname, BaseFilterRangeParentNameResult resultCallBack)
        {
            // SaveData is read twice. The second result, obj, has its usercode, fullname,
            // entrycode and parentname keys rewritten from the first, with empty-string defaults,
            // and any other fields it holds are passed on with it.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BaseFilterRangeAction));
            action.PageParams["dbname"] = dbname;
            action.Form.Ok += delegate(object isender, CancelEventArgs ie)
            {
                IHashObject data = action.Form.SaveData();
                IHashObject obj = action.Form.SaveData();
                obj["usercode"] = data.GetValue<string>("usercode", string.Empty);
                obj["fullname"] = data.GetValue<string>("fullname", string.Empty);
                obj["entrycode"] = data.GetValue<string>("entrycode", string.Empty);
                obj["parentname"] = data.GetValue<string>("parentname", string.Empty);
                resultCallBack(obj);
            };
            action.ExecuteModal();
        }
        #endregion

        #region 选择业务员(返回值为IHashObject) 多个返回值
        public delegate void BaseFilterRangeIhasResult(IHashObject data);
        internal static void GetBaseFilterIhasRange(string dbname, BaseFilterRangeIhasResult resultCallBackIhas)
        {
            // Created through ObjFty.NewT rather than ObjectFactory, and the whole saved data
            // object goes to the callback without defaults.
            BaseFilterRangeAction action = ObjFty.NewT<BaseFilterRangeAction>();
            action.PageParams["dbname"] = dbname;
            action.Form.Ok += delegate(object isender, CancelEventArgs ie)
            {
                IHashObject data = action.Form.SaveData();
                resultCallBackIhas(data);
            };
            action.ExecuteModal();
        }


        #endregion

        #region 选择商品业务员
        public delegate void PtypeBaseFilterRangeParentNameResult(IHashObject obj);

        /// <summary>
        /// 选择商品业务员
        /// </summary>
        public static void PtypeGetBaseFilterRange(string dbname, PtypeBaseFilterRangeParentNameResult resultCallBack)
        {
            // Uses the same key rewriting as the parent-name overload of GetBaseFilterRange, but
            // on the product query dialog.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.PtypeQueryAction));
            action.PageParams["dbname"] = dbname;
            action.Form.Ok += delegate(object isender, CancelEventArgs ie)
            {
                IHashObject data = action.Form.SaveData();
                IHashObject obj = action.Form.SaveData();
                obj["usercode"] = data.GetValue<string>("usercode", string.Empty);
                obj["fullname"] = data.GetValue<string>("fullname", string.Empty);
                obj["entrycode"] = data.GetValue<string>("entrycode", string.Empty);
                obj["parentname"] = data.GetValue<string>("parentname", string.Empty);
                resultCallBack(obj);
            };
            action.ExecuteModal();
        }
        #endregion

        #region 选择业务员(返回全部数据)

        public delegate void QP_BaseFilterRangeResult(IHashObject ReturnValues);
        /// <summary>
        /// 选择业务员(返回全部数据)
        /// </summary>
        public static void QP_GetBaseFilterRange(string dbname, QP_BaseFilterRangeResult resultCallBack)
        {
            // Returns the saved data as it stands, with no defaults, so callers must check for
            // absent keys themselves.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BaseFilterRangeAction));
            action.PageParams["dbname"] = dbname;
            action.Form.Ok += delegate(object isender, CancelEventArgs ie)
            {
                IHashObject data = action.Form.SaveData();
                resultCallBack(data);
            };
            action.ExecuteModal();
        }
        #endregion

        #region 选择业务员(是否有下级标记) 产品统计
        public delegate void BasePtypeFilterRangeResult(string usercode, string fullname);
        /// <summary>
        /// 选择业务员(是否有下级标记)
        /// </summary>
        public static void GetBasePtypeFilterRange(string dbname, BasePtypeFilterRangeResult resultCallBack)
        {
            // Uses the product variant of the range dialog. Only usercode and fullname are
            // returned, each defaulting to an empty string.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BaseFilterRangePtypeAction));
            action.PageParams["dbname"] = dbname;
            action.Form.Ok += delegate(object isender, CancelEventArgs ie)
            {
                IHashObject data = action.Form.SaveData();
                string usercode = data.GetValue<string>("usercode", string.Empty);
                string fullname = data.GetValue<string>("fullname", string.Empty);
                resultCallBack(usercode, fullname);
            }; action.ExecuteModal();
        }
        #endregion

        #region 选择商品业务员(返回序列itemid值) 商品明细统计
        public delegate void BasePtypeItemFilterRangeResult(string usercode, string fullname, string itemid);

        /// <summary>
        /// 选择商品业务员(返回序列itemid值)
        /// </summary>
        public static void GetBasePtypeItemFilterRange(string dbname, BasePtypeItemFilterRangeResult resultCallBack)
        {
            // The third callback argument is read from the "itemname" field, not an "itemid"
            // field, and defaults to an empty string when absent.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BaseFilterPtypeItemAction));
            action.PageParams["dbname"] = dbname;
            action.Form.Ok += delegate(object isender, CancelEventArgs ie)
            {
                IHashObject data = action.Form.SaveData();
                string usercode = data.GetValue<string>("usercode", string.Empty);
                string fullname = data.GetValue<string>("fullname", string.Empty);
                string itemid = data.GetValue<string>("itemname", string.Empty);
                resultCallBack(usercode, fullname, itemid);
            };
            action.ExecuteModal();
        }
        #endregion
    }
}
