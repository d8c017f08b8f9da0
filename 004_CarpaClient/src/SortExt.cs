/*
 * These classes let the user pick a sort field and direction, then reload a DataGrid's pager with
 * that choice. The single-field classes hand their strings to CommonHelper.GetSortCondition, and
 * its callback returns an index and a direction. The index selects a field name from the
 * comma-separated asccodes. The multi-field classes show ShowSortConditionAction modally and, in
 * the form's Ok handler, read the saved data and index into asccodes or descodes depending on the
 * direction. Every path writes its sort keys into the object returned by QueryParams.Clone() and
 * passes that to Pager.Refresh. Each instance only keeps its constructor strings and never changes
 * them.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient
{
    /// <summary>
    /// Single-field sort that writes the chosen field under "sortfield" (or caller-given keys) and
    /// the direction under "sorttype".
    /// </summary>
    public class SortNormalTraveler
    {
        /// <summary>
        /// Comma-separated list of field codes; its entries must line up by position with the
        /// option indices GetSortCondition reports, because the callback indexes the split array
        /// directly.
        /// </summary>
        private string texts = string.Empty;
        private string asccodes = string.Empty;
        private string values = string.Empty;
        private string sorttype = string.Empty;
        private string sortvalue = string.Empty;

        /// <summary>
        /// 使用普通排序需要实例化对象
        /// </summary>
        /// <param name="texts">单排序显示文本</param>
        /// <param name="asccodes">按排序方式排序字段</param>
        /// <param name="values">单选value</param>
        /// <param name="sorttype">排序方式</param>
        /// <param name="sortvalue">排序方式value</param>
        public SortNormalTraveler(string texts, string asccodes, string values, string sorttype, string sortvalue)
        {
            this.texts = texts;
            this.asccodes = asccodes;
            this.values = values;
            this.sorttype = sorttype;
            this.sortvalue = sortvalue;
        }

        /// <summary>
        /// 单字段排序
        /// </summary>
        /// <param name="grid"></param>
        public void Sort(DataGrid grid)
        {
            // The lambda runs with the index of the chosen option (sortvalue_r) and the chosen
            // direction (sorttype_r); all grid work happens inside it.
            CommonHelper.GetSortCondition(texts, asccodes, values, sorttype, sortvalue, (sortvalue_r, sorttype_r) =>
            {
                // Split on every comma, so asccodes "billdate,billcode" with sortvalue_r 1 yields
                // "billcode"; an index at or past the entry count throws IndexOutOfRangeException
                // and the grid is not refreshed.
                string[] asccode_s = asccodes.Split(',');

                // The sort keys are written to this clone and the clone is what Refresh receives,
                // so the other query parameters already on the pager travel along with the new
                // sort.
                IHashObject queryData = grid.Pager.QueryParams.Clone();
                queryData["sortfield"] = asccode_s[sortvalue_r];
                queryData["sorttype"] = sorttype_r;

                // Reloads the grid data using the merged parameters.
                grid.Pager.Refresh(queryData);
            });
        }

        /// <summary>
        /// 单字段排序替换QueryParams里的键值
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="replacefield">替换字段(原字段sortfield)</param>
        /// <param name="replacetype">替换字段(原字段sorttype）</param>
        public void SortReplaceField(DataGrid grid, string replacefield, string replacetype)
        {
            // Same flow as Sort, but the field name and direction are stored under the caller's
            // keys instead of "sortfield" and "sorttype".
            CommonHelper.GetSortCondition(texts, asccodes, values, sorttype, sortvalue, (sortvalue_r, sorttype_r) =>
            {
                string[] asccode_s = asccodes.Split(',');

                IHashObject queryData = grid.Pager.QueryParams.Clone();
                // If replacefield and replacetype are the same key, the direction written next
                // overwrites the field name.
                queryData[replacefield] = asccode_s[sortvalue_r];
                queryData[replacetype] = sorttype_r;

                grid.Pager.Refresh(queryData);
            });
        } 
    }

    /// <summary>
    /// 普通排序,只回传一个字段值
    /// </summary>
    public class SortNormalReturnOneFieldTraveler
    {
        private string texts = string.Empty;
        private string asccodes = string.Empty;
        private string values = string.Empty;
        private string sorttype = string.Empty;
        private string sortvalue = string.Empty;
        /// <summary>
        /// Query key that receives the chosen field name in place of "sortfield"; the direction
        /// still goes under "sorttype".
        /// </summary>
        private string r_sortfield = string.Empty;

        /// <summary>
        /// 使用普通排序,只回传一个字段值需要实例化对象
        /// </summary>
        /// <param name="texts">单排序显示文本</param>
        /// <param name="asccodes">按排序方式排序字段</param>
        /// <param name="values">单选value</param>
        /// <param name="sorttype">排序方式</param>
        /// <param name="sortvalue">排序方式value</param>
        /// <param name="r_sortfield">回传字段</param>
        public SortNormalReturnOneFieldTraveler(string texts, string asccodes, string values, string sorttype, string sortvalue, string r_sortfield)
        {
            this.texts = texts;
            this.asccodes = asccodes;
            this.values = values;
            this.sorttype = sorttype;
            this.sortvalue = sortvalue;
            this.r_sortfield = r_sortfield;
        }

        /// <summary>
        /// 单字段排序
        /// </summary>
        /// <param name="grid"></param>
        public void Sort(DataGrid grid)
        {
            CommonHelper.GetSortCondition(texts, asccodes, values, sorttype, sortvalue, (sortvalue_r, sorttype_r) =>
            {
                string[] asccode_s = asccodes.Split(',');

                IHashObject queryData = grid.Pager.QueryParams.Clone();
                // The field name lands under r_sortfield, so a "sortfield" entry already in
                // QueryParams is carried over unchanged in the clone.
                queryData[r_sortfield] = asccode_s[sortvalue_r];
                queryData["sorttype"] = sorttype_r;

                grid.Pager.Refresh(queryData);
            });
        }
    }

    /// <summary>
    /// 提供对多字段排序的功能，并传有showredword参数
    /// </summary>
    public class SortMoreTraveler
    {
        /// <summary>
        /// Field codes used when the user picks the ascending direction; descodes must list the
        /// matching fields in the same positions for the other direction.
        /// </summary>
        private string texts = string.Empty;
        private string asccodes = string.Empty;
        private string descodes = string.Empty;
        private string values = string.Empty;
        private string sorttype = string.Empty;
        private string sortvalue = string.Empty;
        /// <summary>
        /// Passed to the dialog only, as a page parameter; the query later reads "showredbill" from
        /// the saved form data rather than this value.
        /// </summary>
        private string showredword = string.Empty;
        private string showredwordvalue = string.Empty;

        /// <summary>
        /// 使用多字段排序需实例化对象
        /// </summary>
        /// <param name="texts">单排序显示文本</param>
        /// <param name="asccodes">按排序方式正序排序字段</param>
        /// <param name="descodes">按排序方式逆序排序字段</param>
        /// <param name="values">单选value值</param>
        /// <param name="sorttype">排序方式</param>
        /// <param name="sortvalue">排序方式value</param>
        /// <param name="showredword">显示红字参数名</param>
        /// <param name="showredwordvalue">显示红字参数value</param>
        public SortMoreTraveler(string texts, string asccodes, string descodes, string values, string sorttype, string sortvalue, 
            string showredword, string showredwordvalue)
        {
            this.texts = texts;
            this.asccodes = asccodes;
            this.descodes = descodes;
            this.values = values;
            this.sorttype = sorttype;
            this.sortvalue = sortvalue;
            this.showredword = showredword;
            this.showredwordvalue = showredwordvalue;
        }

        /// <summary>
        /// 多字段排序
        /// </summary>
        /// <param name="grid"></param>
        public void Sort(DataGrid grid)
        {
            // The dialog receives the display texts, field codes, option values and current
            // selections through PageParams; descodes is not passed, so the dialog only sees
            // asccodes.
            var action = ObjFty.New<ShowSortConditionAction>();
            action.PageParams["texts"] = texts;
            action.PageParams["asccodes"] = asccodes;
            action.PageParams["values"] = values;
            action.PageParams["sorttype"] = sorttype;
            action.PageParams["sortvalue"] = sortvalue;
            action.PageParams["showredword"] = showredword;
            action.PageParams["showredwordvalue"] = showredwordvalue;
            action.ExecuteModal();

            // The grid is updated only when the form raises Ok; until then QueryParams and the
            // grid stay as they were.
            action.Form.Ok += (sender, e) =>
            {
                var data = action.Form.SaveData();

                string[] asccode_s;
                // Exact, case-sensitive comparison: "asc" selects asccodes, and any other value,
                // including "ASC" or an empty string, selects descodes.
                if (data["sorttype"].ToString() == "asc")
                {
                    asccode_s = asccodes.Split(',');
                }
                else
                {
                    asccode_s = descodes.Split(',');
                }

                IHashObject queryData = grid.Pager.QueryParams.Clone();
                // Convert.ToInt32 turns a null "sortvalue" into 0 and throws FormatException for
                // non-numeric text; e.g. "2" with descodes "a,b,c" picks "c".
                queryData["sortfield"] = asccode_s[Convert.ToInt32(data["sortvalue"])];
                queryData["sorttype"] = data["sorttype"].ToString();
                // Copies whatever the form saved under "showredbill", so the grid query carries
                // the user's red-entry display choice along with the sort.
                queryData["showredbill"] = data["showredbill"];

                // Reloads the grid with the cloned parameters that now hold sort field, direction
                // and the red-entry flag.
                grid.Pager.Refresh(queryData);

            };
        }
    }

    /// <summary>
    /// 多字段排序不传showredword
    /// </summary>
    public class SortMoreNoRedTraveler
    {
        /// <summary>
        /// Same dialog flow as SortMoreTraveler but with no red-entry parameters sent to the dialog
        /// or written to the query.
        /// </summary>
        private string texts = string.Empty;
        private string asccodes = string.Empty;
        private string descodes = string.Empty;
        private string values = string.Empty;
        private string sorttype = string.Empty;
        private string sortvalue = string.Empty;

        /// <summary>
        /// 使用多字段排序需实例化对象(不用显示红字)
        /// </summary>
        /// <param name="texts">单排序显示文本</param>
        /// <param name="asccodes">按排序方式正序排序字段</param>
        /// <param name="descodes">按排序方式逆序排序字段</param>
        /// <param name="values">单选value值</param>
        /// <param name="sorttype">排序方式</param>
        /// <param name="sortvalue">排序方式value</param>
        public SortMoreNoRedTraveler(string texts, string asccodes, string descodes, string values, string sorttype, string sortvalue)
        {
            this.texts = texts;
            this.asccodes = asccodes;
            this.descodes = descodes;
            this.values = values;
            this.sorttype = sorttype;
            this.sortvalue = sortvalue;
        }

        /// <summary>
        /// 多字段排序(不用传显示红字参数)
        /// </summary>
        /// <param name="grid"></param>
        public void Sort(DataGrid grid)
        {
            var action = ObjFty.New<ShowSortConditionAction>();
            action.PageParams["texts"] = texts;
            action.PageParams["asccodes"] = asccodes;
            action.PageParams["values"] = values;
            action.PageParams["sorttype"] = sorttype;
            action.PageParams["sortvalue"] = sortvalue;
            // Only the five sort-related page parameters are set; the dialog gets no red-entry
            // parameter name or value.
            action.ExecuteModal();

            action.Form.Ok += (sender, e) =>
            {
                var data = action.Form.SaveData();

                string[] asccode_s;
                // Any direction other than the exact string "asc" falls through to descodes.
                if (data["sorttype"].ToString() == "asc")
                {
                    asccode_s = asccodes.Split(',');
                }
                else
                {
                    asccode_s = descodes.Split(',');
                }

                IHashObject queryData = grid.Pager.QueryParams.Clone();
                // The saved "sortvalue" indexes the list picked above, so asccodes and descodes
                // need equal lengths for either direction to work at every index.
                queryData["sortfield"] = asccode_s[Convert.ToInt32(data["sortvalue"])];
                queryData["sorttype"] = data["sorttype"].ToString();

                grid.Pager.Refresh(queryData);

            };
        }

        /// <summary>
        /// 多字段排序(替换QueryParams里的排序字段和方式)
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="replacesortfield">替换字段(原字段sortfield)</param>
        /// <param name="replacesorttype">替换字段(原字段sorttype）</param>
        public void SortReplaceField(DataGrid grid, string replacesortfield, string replacesorttype)
        {
            // Variant of Sort whose query keys are supplied by the caller, for pagers whose server
            // side expects other names.
            var action = ObjFty.New<ShowSortConditionAction>();
            action.PageParams["texts"] = texts;
            action.PageParams["asccodes"] = asccodes;
            action.PageParams["values"] = values;
            action.PageParams["sorttype"] = sorttype;
            action.PageParams["sortvalue"] = sortvalue;
            action.ExecuteModal();

            // Handler body matches Sort except for the two keys the result is stored under.
            action.Form.Ok += (sender, e) =>
                {
                    var data = action.Form.SaveData();

                    string[] asccode_s;
                    if (data["sorttype"].ToString() == "asc")
                    {
                        asccode_s = asccodes.Split(',');
                    }
                    else
                    {
                        asccode_s = descodes.Split(',');
                    }

                    IHashObject queryData = grid.Pager.QueryParams.Clone();
                    // The field name is written under replacesortfield; a "sortfield" entry
                    // already in QueryParams is carried through the clone as is.
                    queryData[replacesortfield] = asccode_s[Convert.ToInt32(data["sortvalue"])];
                    queryData[replacesorttype] = data["sorttype"].ToString();

                    grid.Pager.Refresh(queryData);

                };
        }
    }

    /// <summary>
    /// 多字段排序不传showredword,只回传一个值
    /// </summary>
    public class SortMoreNoRedReturnOneFieldTraveler
    {
        /// <summary>
        /// Multi-direction sort that reports the chosen field under a caller-chosen key while the
        /// direction stays under "sorttype".
        /// </summary>
        private string texts = string.Empty;
        private string asccodes = string.Empty;
        private string descodes = string.Empty;
        private string values = string.Empty;
        private string sorttype = string.Empty;
        private string sortvalue = string.Empty;
        private string r_sortfield = string.Empty;//回传字段

        /// <summary>
        /// 使用多字段排序需实例化对象(不用显示红字)
        /// </summary>
        /// <param name="texts">单排序显示文本</param>
        /// <param name="asccodes">按排序方式正序排序字段</param>
        /// <param name="descodes">按排序方式逆序排序字段</param>
        /// <param name="values">单选value值</param>
        /// <param name="sorttype">排序方式</param>
        /// <param name="sortvalue">排序方式value</param>
        public SortMoreNoRedReturnOneFieldTraveler(string texts, string asccodes, string descodes, string values, string sorttype, string sortvalue,string r_sortfield)
        {
            this.texts = texts;
            this.asccodes = asccodes;
            this.descodes = descodes;
            this.values = values;
            this.sorttype = sorttype;
            this.sortvalue = sortvalue;
            // Used only as the query key for the field name in Sort.
            this.r_sortfield = r_sortfield;
        }

        /// <summary>
        /// 多字段排序(不用传显示红字参数)
        /// </summary>
        /// <param name="grid"></param>
        public void Sort(DataGrid grid)
        {
            var action = ObjFty.New<ShowSortConditionAction>();
            action.PageParams["texts"] = texts;
            action.PageParams["asccodes"] = asccodes;
            action.PageParams["values"] = values;
            action.PageParams["sorttype"] = sorttype;
            action.PageParams["sortvalue"] = sortvalue;
            // As in the other dialog variants, the grid only changes when the Ok handler attached
            // below runs.
            action.ExecuteModal();

            action.Form.Ok += (sender, e) =>
            {
                var data = action.Form.SaveData();

                string[] asccode_s;
                if (data["sorttype"].ToString() == "asc")
                {
                    asccode_s = asccodes.Split(',');
                }
                else
                {
                    // Descending field codes are used for every direction value except "asc".
                    asccode_s = descodes.Split(',');
                }

                IHashObject queryData = grid.Pager.QueryParams.Clone();
                // Chosen field name goes under r_sortfield; a non-numeric "sortvalue" throws
                // before the grid is refreshed.
                queryData[r_sortfield] = asccode_s[Convert.ToInt32(data["sortvalue"])];
                queryData["sorttype"] = data["sorttype"].ToString();

                // Refresh receives the clone with r_sortfield and "sorttype" set.
                grid.Pager.Refresh(queryData);

            };
        }
    }
}
