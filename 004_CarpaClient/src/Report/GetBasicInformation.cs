/*
 * Static helpers for the client's base-record pages, with no fields and no state shared between
 * calls. RefreshGrid and RefLoadE drive paged grid refreshes, ChangeNodeSelected selects a tree
 * node, and CheckBaseLimit runs a per-mode LimitUtils.Limit check. The other methods turn a mode
 * string into titles, root ids, table names, name keys and node types, using switches or a
 * dictionary built fresh on each call. Type ids are handled as chains of five-character segments,
 * so cutting the last five characters gives the parent; GetBaseFullPath and GetBaseParid rely on
 * this. The remaining methods derive text such as pinyin codes, short names and the next
 * sequential user code.
 */
using System;
using System.Collections.Generic;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Common;
using CarpaClient;
using CarpaServer.Common.Proxy;
using System.Linq;
using CarpaClientScheme.Report;
using ReportBasePageForm = CarpaClientScheme.Report.ReportBasePageForm;
using ReportBasePageAction = CarpaClientScheme.Report.ReportBasePageAction;

namespace CarpaClient.Report
{
    /// <summary>
    /// 获取基础信息常用
    /// </summary>
    public class GetBasicInformation
    {
        /// <summary>
        /// Copies paging values from pageParams into a new inputs object and sends it, with
        /// form.PageParams, to BusinessComm.AddToRefreshGrid for the control named "Grid". inputs
        /// is filled before pageParams is changed, so the request carries the old position. The
        /// same pageParams object is returned, possibly updated. Any status other than First,
        /// Previous, Next or Classify sends nothing and returns pageParams unchanged.
        /// </summary>
        public static IHashObject RefreshGrid(Form form, BaseTypePageStatus status, IHashObject pageParams)//刷新表
        {
            IHashObject inputs = new HashObject();
            XWGrid grid = form.FindControl<XWGrid>("Grid");
            switch (status)
            {
                case BaseTypePageStatus.First:
                case BaseTypePageStatus.Previous:
                case BaseTypePageStatus.Next:
                    // A missing key is read as 0, so a first call with empty pageParams requests
                    // row 0, page 0.
                    inputs["rowindex"] = pageParams.GetValue<int>("rowindex", 0);//当前位置
                    inputs["rowcount"] = pageParams.GetValue<int>("rowcount", 0);//总行数
                    inputs["pageindex"] = pageParams.GetValue<int>("pageindex", 0);
                    inputs["status"] = (int)status;
                    // For First and Previous, the stored rowindex moves one row ahead only after
                    // inputs has the old value; for example, rowindex 3 is sent as 3 and stored as
                    // 4. pageindex is written back with its own value, which stores an explicit 0
                    // when the key was missing. Next leaves pageParams as it was.
                    if (status != BaseTypePageStatus.Next)
                    {
                        pageParams["pageindex"] = pageParams.GetValue<int>("pageindex", 0);
                        pageParams["rowindex"] = pageParams.GetValue<int>("rowindex", 0) + 1;
                    }

                    BusinessComm.AddToRefreshGrid(grid, form.PageParams, inputs);
                    break;
                // Classify sends the same paging values as the other statuses, plus classifyFlag,
                // which is read before this call can set it.
                case BaseTypePageStatus.Classify:
                    inputs["rowindex"] = pageParams.GetValue<int>("rowindex", 0);
                    inputs["rowcount"] = pageParams.GetValue<int>("rowcount", 0);
                    inputs["pageindex"] = pageParams.GetValue<int>("pageindex", 0);
                    inputs["status"] = (int)status;
                    inputs["classifyFlag"] = pageParams.GetValue<bool>("classifyFlag", false); ;//是否是分类
                    // Outside List mode, the typeid from pageParams goes into both sztypeid and
                    // parid of form.PageParams. This happens before AddToRefreshGrid, which
                    // receives form.PageParams, so the refresh sees the new values.
                    if (form.PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List)
                    {
                        form.PageParams["sztypeid"] = pageParams.GetValue<string>("typeid"); ;
                        form.PageParams["parid"] = pageParams.GetValue<string>("typeid");
                    }
                    // Once classifyFlag is set, each Classify call moves one row ahead, wrapping
                    // to the next page after the grid's last row. With PageSize 20: rowindex 5
                    // gives the same page and rowindex 6; rowindex 19 gives pageindex + 1 and
                    // rowindex 0.
                    if (pageParams.GetValue<bool>("classifyFlag", false) == true)
                    {
                        // pageindex must be updated before rowindex, because both lines test the
                        // old rowindex; in the other order, the pageindex test would read the
                        // value already advanced or reset.
                        pageParams["pageindex"] = pageParams.GetValue<int>("rowindex") < grid.Pager.PageSize - 1 ? pageParams.GetValue<int>("pageindex", 0) : pageParams.GetValue<int>("pageindex", 0) + 1;
                        pageParams["rowindex"] = pageParams.GetValue<int>("rowindex") < grid.Pager.PageSize - 1 ? pageParams.GetValue<int>("rowindex") + 1 : 0;
                    }
                    else
                    {
                        // On the first Classify call, the position resets to page 0, row 0.
                        // classifyFlag is set so that the next Classify call takes the advancing
                        // branch above, and classTreeView is stored on the form.
                        pageParams["pageindex"] = 0;
                        pageParams["rowindex"] = 0;
                        pageParams["classifyFlag"] = true;
                        form.PageParams["classTreeView"] = true;
                    }

                    // On the first Classify call, the inputs captured above still carry
                    // classifyFlag false, since it was copied before the flag was set.
                    BusinessComm.AddToRefreshGrid(grid, form.PageParams, inputs);
                    break;
            }
            return pageParams;
        }
        /// <summary>
        /// 刷新多个页面的表格
        /// </summary>
        public static void RefLoadE()
        {
            // Scans all MDI forms and refreshes those titled the same as GetPageTitle returns for
            // modes P and B. Each match is cast to ReportBasePageForm, and its current page is
            // reloaded.
            foreach (Form itemForm in PageManager.MDIForms)
            {
                if (itemForm.Title == "商品信息" || itemForm.Title == "单位信息")
                {
                    ReportBasePageForm reform = (ReportBasePageForm)itemForm;
                    // The selected row and page are copied into locals before the refresh, so the
                    // callback can restore the old row after the reload through
                    // ReportCommon.SelectOldIndex.
                    int rowindex = reform.Grid.SelectedRowIndex;
                    int pageIndex = reform.Grid.Pager.PageIndex;
                    reform.Grid.Pager.RefreshPage(pageIndex, () =>
                    {
                        ReportCommon.SelectOldIndex(reform.Grid, rowindex);
                    });
                }
            }
        }


        /// <summary>
        /// 设置点击哪一个树节点
        /// </summary>
        public static void ChangeNodeSelected(ReportBasePageForm form)
        {
            // An existing selection is kept; a node is searched for only when the tree has none
            // selected.
            if (form.BaseInfoTreeView.SelectedNode != null) return;

            ReportBasePageAction Action = new ReportBasePageAction();
            // The id to find is read from PageParams under the key named by Grid.ParentIdParam. It
            // falls back to "00000", the root id GetRootID returns for most modes. If FindNode
            // returns nothing, the tree stays unselected.
            TreeNode findNode = Action.FindNode(form.BaseInfoTreeView.ChildNodes, form.PageParams.GetValue<string>(form.Grid.ParentIdParam, "00000"));
            if (findNode == null) return;

            object data = findNode.Data;
            form.BaseInfoTreeView.SelectedNode = findNode;
        }
        /// <summary>
        /// 检查基础信息权限
        /// </summary>
        /// <param name="mode"></param>
        public static void CheckBaseLimit(string mode)
        {
            // Each listed mode calls LimitUtils.Limit with its own limit number,
            // OperatorLimit.Modify and 1; no two listed modes share a number. Modes without a
            // case, such as F, FM, S, ZC or SL, make no Limit call at all.
            switch (mode)
            {
                case ModeType.P:
                    if (LimitUtils.Limit(351, OperatorLimit.Modify, 1))
                    {
                        break;
                    }
                    break;
                case ModeType.B:
                    if (LimitUtils.Limit(352, OperatorLimit.Modify, 1))
                    {
                        break;
                    }
                    break;
                case ModeType.E:
                    if (LimitUtils.Limit(353, OperatorLimit.Modify, 1))
                    {
                        break;
                    }
                    break;
                case ModeType.K:
                    if (LimitUtils.Limit(354, OperatorLimit.Modify, 1))
                    {
                        break;
                    }
                    break;
                case ModeType.D:
                    if (LimitUtils.Limit(355, OperatorLimit.Modify, 1))
                    {
                        break;
                    }
                    break;
                case ModeType.R:
                    if (LimitUtils.Limit(356, OperatorLimit.Modify, 1))
                    {
                        break;
                    }
                    break;
                case ModeType.M:
                    if (LimitUtils.Limit(413, OperatorLimit.Modify, 1))
                    {
                        break;
                    }
                    break;
                case ModeType.A1:
                    if (LimitUtils.Limit(361, OperatorLimit.Modify, 1))
                    {
                        break;
                    }
                    break;
                case ModeType.A2:
                    if (LimitUtils.Limit(359, OperatorLimit.Modify, 1))
                    {
                        break;
                    }
                    break;
                case ModeType.A3:
                    if (LimitUtils.Limit(360, OperatorLimit.Modify, 1))
                    {
                        break;
                    }
                    break;
                case ModeType.A4:
                    if (LimitUtils.Limit(358, OperatorLimit.Modify, 1))
                    {
                        break;
                    }
                    break;
                case ModeType.A5:
                    if (LimitUtils.Limit(357, OperatorLimit.Modify, 1))
                    {
                        break;
                    }
                    break;
                case ModeType.Z:
                    if (LimitUtils.Limit(382, OperatorLimit.Modify, 1))
                    {
                        break;
                    }
                    break;
                case ModeType.PP:
                    if (LimitUtils.Limit(783, OperatorLimit.Modify, 1))
                    {
                        break;
                    }
                    break;
                case ModeType.KW:
                    if (LimitUtils.Limit(770, OperatorLimit.Modify, 1))
                    {
                        break;
                    }
                    break;
                case ModeType.XJ:
                    // XJ calls Limit with the same arguments pattern, without the surrounding if.
                    LimitUtils.Limit(847, OperatorLimit.Modify, 1);
                    break;
            }
        }

        /// <summary>
        /// 取得typeid
        /// </summary>
        /// <returns></returns>
        public static string GetTypeID(string mode)
        {
            // Gives the starting type id for a mode. Most modes, and any unlisted mode through
            // default, get "00000". A2 to A5 get ten-character ids, which are two five-character
            // segments. The values match GetRootID except for unlisted modes such as SELF, SL or
            // A, which get "00000" here and "" there.
            switch (mode)
            {
                case ModeType.P:
                case ModeType.B:
                case ModeType.E:
                case ModeType.K:
                case ModeType.D:
                case ModeType.R:
                case ModeType.M:
                case ModeType.F:
                case ModeType.FM:
                case ModeType.S:
                case ModeType.ZC:
                case ModeType.FD:
                case ModeType.FDC:
                case ModeType.FDU:
                case ModeType.LX:
                case ModeType.PP:
                case ModeType.KW:
                case ModeType.A1:
                case ModeType.Z:
                    return "00000";
                case ModeType.A2:
                    return "0000100002";
                case ModeType.A3:
                    return "0000100004";
                case ModeType.A4:
                    return "0000300003";
                case ModeType.A5:
                    return "0000400003";
                default:
                    return "00000";
            }
        }
        /// <summary>
        /// 获取排序框的title
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static string GetOrderName(string mode)
        {
            // Gives the sort dialog title for a mode. A1 and F share one title. KW is built from
            // SysData.KwTypeName at each call, so it follows that setting. Unknown modes get a
            // generic title.
            switch (mode)
            {
                case ModeType.P:
                    return "商品排序";
                case ModeType.B:
                    return "单位排序";
                case ModeType.E:
                    return "职员排序";
                case ModeType.K:
                    return "仓库排序";
                case ModeType.D:
                    return "部门排序";
                case ModeType.R:
                    return "地区排序";
                case ModeType.M:
                    return "附加说明排序";
                case ModeType.Z:
                    return "账外库存业务类型排序";
                case ModeType.A:
                    return "科目排序";

                case ModeType.A1:
                    return "会计科目排序";
                case ModeType.A2:
                    return "固定资产排序";
                case ModeType.A3:
                    return "银行账户排序";
                case ModeType.A4:
                    return "收入类型排序";
                case ModeType.A5:
                    return "费用类型排序";

                case ModeType.F:
                    return "会计科目排序";
                case ModeType.FM:
                    return "凭证摘要排序";
                case ModeType.S:
                    return "结算方式排序";
                case ModeType.ZC:
                    return "装车信息排序";
                case ModeType.FD:
                    return "固定资产类别排序";
                case ModeType.FDC:
                    return "固定资产增减方式排序";
                case ModeType.FDU:
                    return "固定资产使用状况排序";
                case ModeType.LX:
                    return "出入库类型排序";
                case ModeType.PP:
                    return "品牌信息排序";
                case ModeType.XJ:
                    return "现金券类型排序";
                case ModeType.KW:
                    return SysData.KwTypeName + "信息排序";
                case ModeType.SL:
                    return "货位排序";
                default:
                    return "排序";
            }
        }
        /// <summary>
        /// 获取FullPath,新增记录时焦点放到当前结点的全路径
        /// </summary>
        /// <returns></returns>
        public static string GetBaseFullPath(string aTypeID, string mode)
        {
            // Builds a backslash-separated path of names from the mode's root label down to
            // aTypeID. It looks up the name of the current id, cuts the last five characters to
            // get the parent id, and recurses. Example for mode P with "0000100002": the name N2
            // is found, then the parent "00001" gives N1, and its parent "" stops the recursion.
            // The result is the root label for P, then N1, then N2. aTypeID needs at least five
            // characters, or Substring throws ArgumentOutOfRangeException.
            string FullPath = string.Empty;
            string TypeID = aTypeID;

            // All three dictionaries are rebuilt at every recursion level, since the helpers
            // construct new ones on each call.
            var baseTypeDict = GetBaseType();
            var baseNamePathDict = GetBaseNamePath();
            var beginDict = GetBeginStr();

            // A mode missing from the node-type or name-key dictionary passes an empty string for
            // that argument, rather than throwing as the indexer would.
            FullPath = AppUtilsClient.GetBaseInfoCacheKeyValue(
                baseTypeDict.ContainsKey(mode) ? baseTypeDict[mode] : string.Empty,
                TypeID,
                baseNamePathDict.ContainsKey(mode) ? baseNamePathDict[mode] : string.Empty).ToString();

            // For mode M, the name is cut to at most 65 characters; an 80-character name keeps its
            // first 65, and a shorter one stays whole.
            if (mode == ModeType.M)
                FullPath = FullPath.Substring(0, FullPath.Length < 65 ? FullPath.Length : 65);

            TypeID = TypeID.Substring(0, TypeID.Length - 5);
            // SELF stops once the parent id is 10 characters or shorter, not at empty or "00000".
            // GetBeginStr has no SELF key, so the fallback label is used. For a 20-character id,
            // the 15-character parent is named, its 10-character parent ends the recursion, and
            // the result is the label, then name15, then name20.
            if (mode == ModeType.SELF)
            {
                if (TypeID.Length > 10)
                {
                    return GetBaseFullPath(TypeID, mode) + "\\" + FullPath;
                }
                return (beginDict.ContainsKey(mode) ? beginDict[mode] : "全部") + "\\" + FullPath;
            }
            // Other modes stop at the top segment, when the parent id is empty or "00000". Modes
            // without a GetBeginStr entry, such as SL or A1 to A5, get the fallback label.
            if (TypeID == string.Empty || TypeID == "00000")
            {
                return (beginDict.ContainsKey(mode) ? beginDict[mode] : "全部") + "\\" + FullPath;
            }
            return GetBaseFullPath(TypeID, mode) + "\\" + FullPath;
        }
        /// <summary>
        /// 得到父节点
        /// </summary>
        /// <param name="aTypeId"></param>
        /// <returns></returns>
        public static string GetBaseParid(string aTypeId)
        {
            GetBaseType();
            // Five-character ids and the empty string map to the root "00000". Longer ids drop
            // their last five-character segment, so "0000100002" gives "00001". Ids of one to four
            // characters make Substring throw.
            if (aTypeId.Length == 5 || aTypeId == string.Empty)
            {
                return "00000";
            }
            return aTypeId.Substring(0, aTypeId.Length - 5);
        }
        /// <summary>
        /// 得到分类ID
        /// </summary>
        /// <returns></returns>
        public static string GetBaseTypeId(string mode)
        {
            // Gives the id field name for a mode. The three fixed-asset modes have fixed names;
            // any other mode appends "id" to its node type from GetBaseType, so P gives "ptypeid".
            // A mode with no GetBaseType entry throws KeyNotFoundException at the indexer.
            IDictionary<string, string> drType = GetBaseType();
            if (mode == ModeType.FD)
            {
                return "fixedtypeid";
            }
            if (mode == ModeType.FDC)
            {
                return "fixedchangetypeid";
            }
            if (mode == ModeType.FDU)
            {
                return "fixeduseofid";
            }
            return drType[mode] + "id";
        }
        /// <summary>
        /// 取得首字母代码
        /// </summary>
        /// <param name="Fullname"></param>
        /// <returns></returns>
        public static string GetPinyinCode(string Fullname)
        {
            string pinyinCode = string.Empty;
            pinyinCode = StringUtils.GetPinyinCode(Fullname);
            // Codes longer than 20 characters are cut to their first 20. The result is always
            // lower-cased, so a 25-character code returns its first 20 characters in lower case.
            if (pinyinCode.Length > 20)
            {
                pinyinCode = pinyinCode.Substring(0, 20); //首字母代码
            }
            return pinyinCode.ToLower();
        }
        /// <summary>
        /// 检查条码是否有重复出现
        /// </summary>
        /// <returns></returns>
        public static bool CheckBarcode(string barcode)
        {
            // Returns true only for a non-empty string that contains a comma, meaning it holds
            // more than one barcode. A single barcode or an empty string returns false.
            return barcode != string.Empty && barcode.Contains(",");
        }
        /// <summary>
        /// 获取简称,说明：最多取7个字符宽度(全角字符按2个计)
        /// </summary>
        /// <param name="Fullname"></param>
        /// <returns></returns>
        public static string GetSimpleName(string Fullname)
        {
            // Counts display width: a character with code 128 or above counts 2, and any other
            // counts 1. The string is cut right after the character that brings the width to 7 or
            // more. Example: "ABCDE" plus two full-width characters reaches width 7 at the first
            // full-width one and keeps six characters. A full-width character that moves the width
            // from 6 to 8 is kept whole.
            int len = 0;
            // Strings shorter than five characters are returned without measuring.
            if (Fullname.Length < 5)
            {
                return Fullname;
            }
            for (int i = 0; i < Fullname.Length; i++)
            {
                string shortName = Fullname.Substring(i, 1);
                if (Convert.ToChar(shortName) >= 128)  //>=128的为全角字符 
                {
                    len++;
                }
                len++;
                if (len >= 7)//达到了7个字符宽度
                {
                    // When the limit is reached on the last character, the whole string is
                    // returned.
                    if (i + 1 < Fullname.Length)
                    {
                        return Fullname.Substring(0, i + 1);
                    }
                    return Fullname;
                }
            }
            return Fullname;
        }

        /// <summary>
        /// 生成新编码（连号）
        /// </summary>
        /// <returns></returns>
        public static string IncUserCode(string oldUserCode, bool isAdd01 = true, bool isNewOpen = false)
        {
            // A blank or whitespace-only code starts the sequence at "1".
            if (oldUserCode.Trim() == string.Empty) { return "1"; }
            // The leading "A" gives the working string a non-digit first character, so an
            // all-digit code still has a prefix to split on. Substring(1) removes it again at the
            // end; for example, "5" becomes "A5", then "A6", then "6".
            oldUserCode = "A" + oldUserCode;


            string tempStr = string.Empty;
            string str1 = string.Empty;
            string str2 = string.Empty;
            int i;
            int index = 0;
            int len = oldUserCode.Length;

            // Only a trailing window is examined. Without isNewOpen, the window is the last 4
            // characters once the prefixed code is longer than 5; with isNewOpen, it is the last 9
            // once the code is longer than 10. Everything before the window is kept unchanged in
            // str1. For example, "ABCDEF0099" gives the window "0099".
            if (isNewOpen)
                tempStr = len > 10 ? oldUserCode.Substring(len - 9, 9) : oldUserCode;
            else
                tempStr = len > 5 ? oldUserCode.Substring(len - 4, 4) : oldUserCode;

            str1 = oldUserCode.Substring(0, len - tempStr.Length);

            len = tempStr.Length;
            // Scans the window from the right for its last non-digit at a position above 0. If
            // none is found, index stays 0, and the window's first character is kept as a prefix
            // and never incremented.
            for (i = len - 1; i >= 0; i--)
            {
                if (tempStr[i] < '0' || tempStr[i] > '9') { index = i; }
                if (index > 0) { break; }
            }

            // The digits after index form the number to increment. When there are none, for
            // example "abc", counting starts from "0".
            bool isNumEnd = tempStr.Substring(index + 1, len - index - 1) != string.Empty; //标记末尾是否有数字
            str2 = !isNumEnd
                ? "0"
                : tempStr.Substring(index + 1, len - index - 1); //取末尾数字

            // The trailing number is incremented and then left-padded with zeros to its old digit
            // count. "P001" gives "001", then 2, then "002", so the result is "P002"; in the
            // window "0099", "099" becomes "100".
            str2 = Convert.ToString(FormatData.StringToInt32(str2, 0) + 1); //加1处理
            while (str2.Length < len - index - 1)
            {
                str2 = "0" + str2; // 长度不够前面补0
            }

            // When the code had no trailing digits, isAdd01 makes the new suffix "01" rather than
            // "1", so "abc" becomes "abc01"; with isAdd01 false it becomes "abc1".
            if (isAdd01 && str2 == "1" && !isNumEnd)
            {
                str2 = "0" + str2;
            }

            // Reassembles the untouched prefix, the window up to and including index, and the new
            // number. Then the added "A" is dropped.
            string newStr = str1 + tempStr.Substring(0, index + 1) + str2;
            return newStr.Substring(1, newStr.Length - 1);
        }

        /// <summary>
        /// 获取参数里设置的模式
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static string GetParamMode(string mode)
        {
            // A1 to A5 fold into A, and every other mode passes through unchanged. This lets them
            // use the A key, which GetTableName, GetBaseNamePath, GetBeginStr and GetSstop hold
            // while having no A1 to A5 keys.
            switch (mode)
            {
                case ModeType.A1:
                case ModeType.A2:
                case ModeType.A3:
                case ModeType.A4:
                case ModeType.A5:
                    return ModeType.A;
                default:
                    return mode;
            }
        }

        /// <summary>
        /// 取得基础信息表名
        /// </summary>
        /// <returns></returns>
        public static IDictionary<string, string> GetTableName()
        {
            // Each call returns a new dictionary, so a caller can change it without affecting
            // other callers. SELF and A1 to A5 have no entry, and indexing with them throws
            // KeyNotFoundException.
            IDictionary<string, string> dict = new Dictionary<string, string>();
            dict[ModeType.A] = "AType";   //科目表
            dict[ModeType.B] = "BType";    //单位表
            dict[ModeType.D] = "Department";   //部门表
            dict[ModeType.E] = "Employee";    //职员表
            dict[ModeType.K] = "Stock";    //库房表
            dict[ModeType.P] = "Ptype";    //商品表
            dict[ModeType.R] = "AreaType";   //地区表
            dict[ModeType.M] = "MType";     //附加说明表
            dict[ModeType.Z] = "ZeroType";//账外库存业务类型
            dict[ModeType.C] = "CashRunType"; //现金流量表
            dict[ModeType.F] = "FType"; //财务会计科目(账面)
            dict[ModeType.FM] = "FMType";//财务凭证摘要
            dict[ModeType.S] = "SType";//结算方式
            dict[ModeType.ZC] = "ZCType";//装车信息

            dict[ModeType.FD] = "FixedType";
            dict[ModeType.FDC] = "FixedChangeType";
            dict[ModeType.FDU] = "FixedUseOf";
            dict[ModeType.LX] = "LXType"; //出入库类型
            dict[ModeType.PP] = "PPType";//品牌信息
            dict[ModeType.KW] = "KWType";//库位信息  
            dict[ModeType.XJ] = "XJType";//现金劵类型  
            dict[ModeType.SL] = "SLType";//货位信息  
            return dict;
        }

        /// <summary>
        /// 取得名称的Key
        /// </summary>
        /// <returns></returns>
        public static IDictionary<string, string> GetBaseNamePath()
        {
            // Name keys that GetBaseFullPath passes to the base-info cache lookup. SELF and SL are
            // present; A1 to A5 are not, so GetBaseFullPath sends an empty key for them.
            IDictionary<string, string> dict = new Dictionary<string, string>();
            dict[ModeType.A] = "afullname";
            dict[ModeType.B] = "bfullname";
            dict[ModeType.D] = "dfullname";
            dict[ModeType.E] = "efullname";
            dict[ModeType.K] = "kfullname";
            dict[ModeType.P] = "pfullname";
            dict[ModeType.R] = "rfullname";
            dict[ModeType.M] = "mfullname";
            dict[ModeType.Z] = "zfullname";
            dict[ModeType.C] = "cfullname";
            dict[ModeType.F] = "ffullname";
            dict[ModeType.FM] = "fmfullname";
            dict[ModeType.S] = "sfullname";
            dict[ModeType.ZC] = "zcfullname";
            dict[ModeType.FD] = "fdfullname";
            dict[ModeType.FDC] = "fdcfullname";
            dict[ModeType.FDU] = "fdufullname";
            dict[ModeType.LX] = "lxfullname";
            dict[ModeType.PP] = "ppfullname";
            dict[ModeType.KW] = "kwfullname";
            dict[ModeType.SELF] = "selffullname"; //本店名称

            dict[ModeType.XJ] = "xjfullname"; //现金劵类型名称
            dict[ModeType.SL] = "slfullname"; //货位名称

            return dict;
        }

        /// <summary>
        /// 取得名称的开始
        /// </summary>
        /// <returns></returns>
        public static IDictionary<string, string> GetBeginStr()
        {
            // Root labels that GetBaseFullPath puts first in every path. The KW label reads
            // SysData.KwTypeName at each call. SELF, SL and A1 to A5 have no entry, so
            // GetBaseFullPath falls back to its default label for them.
            IDictionary<string, string> dict = new Dictionary<string, string>();
            dict[ModeType.A] = "全部科目";
            dict[ModeType.B] = "全部单位";
            dict[ModeType.D] = "全部部门";
            dict[ModeType.E] = "全部职员";
            dict[ModeType.K] = "全部仓库";
            dict[ModeType.P] = "全部商品";
            dict[ModeType.R] = "全部地区";
            dict[ModeType.M] = "附加说明";
            dict[ModeType.Z] = "全部账外库存业务类型";
            dict[ModeType.C] = "全部项目";
            dict[ModeType.F] = "全部科目";
            dict[ModeType.FM] = "全部凭证摘要";
            dict[ModeType.S] = "全部结算方式";
            dict[ModeType.ZC] = "装车信息";
            dict[ModeType.FD] = "固定资产类别";
            dict[ModeType.FDC] = "固定资产增减方式";
            dict[ModeType.FDU] = "固定资产使用状况";
            dict[ModeType.LX] = "出入库类型";
            dict[ModeType.PP] = "全部品牌";
            dict[ModeType.XJ] = "全部现金券类型";
            dict[ModeType.KW] = "全部" + SysData.KwTypeName;
            return dict;
        }

        /// <summary>
        /// 得到不同的模式返回的结点类型
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static string GetBaseType(string mode)
        {
            // Builds the full dictionary on each call. A mode without an entry throws
            // KeyNotFoundException, unlike the ContainsKey guard in GetBaseFullPath.
            var dict = GetBaseType();
            return dict[mode];
        }

        /// <summary>
        /// 得到表名返回的结点类型
        /// </summary>
        /// <returns></returns>
        public static IDictionary<string, string> GetBaseType()
        {
            // This is the only map here with entries for A1 to A5 as well as SELF and SL.
            // GetBaseTypeId depends on it to build field names, and GetBaseFullPath depends on it
            // for node types.
            IDictionary<string, string> dict = new Dictionary<string, string>();
            dict[ModeType.A] = "atype";
            dict[ModeType.A1] = "a1type";
            dict[ModeType.A2] = "a2type";
            dict[ModeType.A3] = "a3type";
            dict[ModeType.A4] = "a4type";
            dict[ModeType.A5] = "a5type";
            dict[ModeType.B] = "btype";
            dict[ModeType.D] = "dtype";
            dict[ModeType.E] = "etype";
            dict[ModeType.K] = "ktype";
            dict[ModeType.P] = "ptype";
            dict[ModeType.R] = "rtype";
            dict[ModeType.M] = "mtype";
            dict[ModeType.Z] = "ztype";
            dict[ModeType.C] = "ctype";
            dict[ModeType.F] = "ftype";
            dict[ModeType.FM] = "fmtype";
            dict[ModeType.S] = "stype";
            dict[ModeType.ZC] = "zctype";
            dict[ModeType.FD] = "fdtype";
            dict[ModeType.FDC] = "fdctype";
            dict[ModeType.FDU] = "fdutype";
            dict[ModeType.LX] = "lxtype";
            dict[ModeType.PP] = "pptype";
            dict[ModeType.KW] = "kwtype";
            dict[ModeType.SELF] = "selftype";

            dict[ModeType.XJ] = "xjtype";//现金劵类型
            dict[ModeType.SL] = "sltype";//货位
            return dict;
        }

        /// <summary>
        /// 显示父结点为停用的结点
        /// </summary>
        /// <returns></returns>
        public static IDictionary<string, string> GetSstop()
        {
            // B, E, K and P get a condition fragment starting with " or " that also matches rows
            // with isstop = 1. Every other listed mode gets an empty string. SELF, SL and A1 to A5
            // have no entry.
            IDictionary<string, string> dict = new Dictionary<string, string>();
            dict[ModeType.A] = string.Empty;
            dict[ModeType.B] = " or isstop = 1";
            dict[ModeType.D] = string.Empty;
            dict[ModeType.E] = " or isstop = 1";
            dict[ModeType.K] = " or isstop = 1";
            dict[ModeType.P] = " or isstop = 1";
            dict[ModeType.R] = string.Empty;
            dict[ModeType.M] = string.Empty;
            dict[ModeType.Z] = string.Empty;
            dict[ModeType.C] = string.Empty;
            dict[ModeType.F] = string.Empty;
            dict[ModeType.FM] = string.Empty;
            dict[ModeType.S] = string.Empty;
            dict[ModeType.ZC] = string.Empty;
            dict[ModeType.FD] = string.Empty;
            dict[ModeType.FDC] = string.Empty;
            dict[ModeType.FDU] = string.Empty;
            dict[ModeType.LX] = string.Empty;
            dict[ModeType.PP] = string.Empty;
            dict[ModeType.KW] = string.Empty;
            dict[ModeType.XJ] = string.Empty;
            return dict;
        }
        /// <summary>
        /// 获取表本身的名称
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static string GetPageTitle(string mode)
        {
            // Titles for each mode. The P and B titles are the two strings RefLoadE matches
            // against form titles. Unlisted modes, such as A or SELF, get an empty string.
            switch (mode)
            {
                case ModeType.P:
                    return "商品信息";
                case ModeType.B:
                    return "单位信息";
                case ModeType.E:
                    return "职员信息";
                case ModeType.K:
                    return "仓库信息";
                case ModeType.D:
                    return "部门信息";
                case ModeType.R:
                    return "地区信息";
                case ModeType.M:
                    return "附加说明";
                case ModeType.Z:
                    return "账外库存业务类型";
                case ModeType.C:
                    return "现金流量项目";
                case ModeType.A1:
                    return "会计科目";
                case ModeType.A2:
                    return "固定资产";
                case ModeType.A3:
                    return "银行账户";
                case ModeType.A4:
                    return "收入类型";
                case ModeType.A5:
                    return "费用类型";
                case ModeType.F:
                    return "会计科目";
                case ModeType.FM:
                    return "凭证摘要";
                case ModeType.S:
                    return "结算方式";
                case ModeType.ZC:
                    return "装车信息";
                case ModeType.LX:
                    return "出入库类型设置";
                case ModeType.FD:
                    return "固定资产类别";
                case ModeType.FDC:
                    return "固定资产增减方式";
                case ModeType.FDU:
                    return "固定资产使用状况";
                case ModeType.PP:
                    return "品牌信息";
                case ModeType.XJ:
                    return "现金券类型管理";
                case ModeType.KW:
                    return SysData.KwTypeName + "信息";
                case ModeType.SL:
                    return "货位信息";
                default:
                    return "";
            }
        }
        /// <summary>
        /// 会计科目A1、A2业务版名称转化
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static string CovAtypeToAcName(string mode)
        {
            // Only when SysData.FINANCE is set do A1 and A2 get their own business-version titles.
            // Every other case, including A1 and A2 without FINANCE, falls through to
            // GetPageTitle.
            string title = "";
            if (SysData.FINANCE)
            {
                switch (mode)
                {
                    case ModeType.A1:
                        title = "会计科目(业务)";
                        break;
                    case ModeType.A2:
                        title = "固定资产(业务)";
                        break;
                    default:
                        title = GetPageTitle(mode);
                        break;
                }
            }
            else
            {
                title = GetPageTitle(mode);
            }
            return title;
        }

        /// <summary>
        /// 获取每个页面树的ID
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static string GetRootID(string mode)
        {
            // Gives the tree root id for a mode, with the same values as GetTypeID for listed
            // modes. It also lists C and XJ explicitly, and returns an empty string for unlisted
            // modes such as SELF, SL or A.
            switch (mode)
            {
                case ModeType.P:
                case ModeType.B:
                case ModeType.E:
                case ModeType.K:
                case ModeType.D:
                case ModeType.R:
                case ModeType.M:
                case ModeType.Z:
                case ModeType.C:
                case ModeType.F:
                case ModeType.FM:
                case ModeType.S:
                case ModeType.ZC:
                case ModeType.FD:
                case ModeType.FDC:
                case ModeType.FDU:
                case ModeType.LX:
                case ModeType.PP:
                case ModeType.KW:
                case ModeType.XJ:
                case ModeType.A1:
                    return "00000";
                case ModeType.A2:
                    return "0000100002";
                case ModeType.A3:
                    return "0000100004";
                case ModeType.A4:
                    return "0000300003";
                case ModeType.A5:
                    return "0000400003";
                default:
                    return "";
            }
        }
    }
}
