/*
 * Sets up a tree-mode report page over GetBaseGroupServiceProxy, driven by string codes held in
 * PageParams. Initialize fills in the parent id, BootId, tree mode and node-expansion flag, then
 * hands off to the base page. Limit and LimitType turn the "oldmode" code into a numeric id and a
 * limit kind. CheckLimit and CheckAtypeLimit map the "cmode" category, and for one category the
 * BootId, to an id that is checked with LimitUtils.Limit. DoCostLimit checks id 403 for read
 * access and, if that check fails, passes the grid and priceNameList to
 * ReportCommon.ReplaceToMack.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using CarpaClientScheme.Report;
using Galbenia.Windows.Controls;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Common;

namespace CarpaClient.Report
{
    public partial class GetGoodsBaseGroup : ReportPage<GetBaseGroupServiceProxy>
    {
        /// <summary>
        /// Reads the "BatchMod" page parameter on every access and gives false when the parameter
        /// is absent.
        /// </summary>
        private bool BatchMod { get { return PageParams.GetValue<bool>("BatchMod", false); } }

        /// <summary>
        /// Matches the "oldmode" code exactly, so case matters, and returns its numeric id. For
        /// example, "FDC" returns 739 and "A3" returns 360.
        /// </summary>
        public override int Limit()
        {
            // Stays 0 for a missing code or any code not listed below, because the switch has no
            // default branch.
            int rValue = 0;
            switch (PageParams.GetValue<string>("oldmode"))
            {
                case "A1":
                    rValue = 361;
                    break;
                case "A2":
                    rValue = 359;
                    break;
                case "A3":
                    rValue = 360;
                    break;
                case "A4":
                    rValue = 358;
                    break;
                case "A5":
                    rValue = 357;
                    break;
                case "P":
                    rValue = 351;
                    break;

                case "B":
                    rValue = 352;
                    break;
                case "E":
                    rValue = 353;
                    break;
                case "K":
                    rValue = 354;
                    break;
                case "R":
                    rValue = 356;
                    break;
                case "D":
                    rValue = 355;
                    break;
                case "M":
                    rValue = 413;
                    break;
                case "Z":
                    rValue = 382;
                    break;
                case "C":
                    rValue = 1431;
                    break;
                case "F":
                    rValue = 1401;
                    break;
                case "FM":
                    rValue = 1404;
                    break;
                case "S":
                    rValue = 1403;
                    break;
                case "ZC":
                    rValue = 731;
                    break;
                case "FD":
                    rValue = 738;
                    break;
                case "FDC":
                    rValue = 739;
                    break;
                case "FDU":
                    rValue = 740;
                    break;
                case "LX":
                    rValue = 734;
                    break;
                case "PP":
                    rValue = 783;
                    break;
                case "KW":
                    rValue = 770;
                    break;
                case "XJ":
                    rValue = 847;
                    break;
                case "SL":
                    rValue = 852;
                    break;
            }
            return rValue;
        }

        /// <summary>
        /// Returns Read_NotStockLimit only for "C", "F", "FM" and "S", the codes whose Limit ids
        /// are 1431, 1401, 1404 and 1403. Every other code, including a missing one, gets
        /// Read_StockLimit. The parameter is read again for each comparison, but the value is the
        /// same each time.
        /// </summary>
        public override OperatorLimit LimitType()
        {
            if ((PageParams.GetValue<string>("oldmode") == "C") || (PageParams.GetValue<string>("oldmode") == "F")
                || PageParams.GetValue<string>("oldmode") == "FM" || PageParams.GetValue<string>("oldmode") == "S")
            {
                return OperatorLimit.Read_NotStockLimit;
            }
            else
            {
                return OperatorLimit.Read_StockLimit;
            }
        }

        /// <summary>
        /// Converts the "cmode" parameter into a category name through the dictionary from
        /// GetBasicInformation.GetBaseType. It then checks that category's id with the caller's
        /// limit kind and flag, where flag defaults to 0. Most ids match Limit's table, for example
        /// "ptype" uses 351 just as "P" does. "sxtype" uses 737, which no oldmode code in Limit
        /// returns.
        /// </summary>
        private bool CheckLimit(OperatorLimit baseLimit, int flag = 0)
        {
            IDictionary<string, string> dic = GetBasicInformation.GetBaseType();
            // The lookup expects the "cmode" value to be a key in the dictionary returned by
            // GetBaseType.
            string partner = dic[PageParams.GetValue<string>("cmode")];

            switch (partner)
            {
                // For "atype" there is no single id; CheckAtypeLimit chooses one based on BootId.
                case "atype":
                    if (CheckAtypeLimit(baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "btype":
                    if (LimitUtils.Limit(352, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "dtype":
                    if (LimitUtils.Limit(355, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "etype":
                    if (LimitUtils.Limit(353, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "ktype":
                    if (LimitUtils.Limit(354, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "ptype":
                    if (LimitUtils.Limit(351, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "rtype":
                    if (LimitUtils.Limit(356, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "mtype":
                    if (LimitUtils.Limit(413, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "ztype":
                    if (LimitUtils.Limit(382, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "ctype":
                    if (LimitUtils.Limit(1431, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "ftype":
                    if (LimitUtils.Limit(1401, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "fmtype":
                    if (LimitUtils.Limit(1404, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "stype":
                    if (LimitUtils.Limit(1403, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "sxtype":
                    if (LimitUtils.Limit(737, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "zctype":
                    if (LimitUtils.Limit(731, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "fdtype":
                    if (LimitUtils.Limit(738, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "fdctype":
                    if (LimitUtils.Limit(739, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "fdutype":
                    if (LimitUtils.Limit(740, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "lxtype":
                    if (LimitUtils.Limit(734, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "pptype":
                    if (LimitUtils.Limit(783, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "kwtype":
                    if (LimitUtils.Limit(770, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "xjtype":
                    if (LimitUtils.Limit(847, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "sltype":
                    if (LimitUtils.Limit(852, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                // An unlisted category returns false, the same result as a failed check.
                default:
                    return false;

            }
            // Reached when a listed category's check returns false.
            return false;
        }

        /// <summary>
        /// Maps each of five BootId values to an id that matches one of Limit's A-codes. "00000"
        /// gives 361 (A1), "0000100004" gives 360 (A3), "0000100002" gives 359 (A2), "0000300003"
        /// gives 358 (A4) and "0000400003" gives 357 (A5). Any other BootId returns false without
        /// calling LimitUtils.
        /// </summary>
        private bool CheckAtypeLimit(OperatorLimit baseLimit, int flag)
        {
            switch (BootId)
            {
                case "00000":
                    if (LimitUtils.Limit(361, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "0000100004":
                    if (LimitUtils.Limit(360, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "0000100002":
                    if (LimitUtils.Limit(359, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "0000300003":
                    if (LimitUtils.Limit(358, baseLimit, flag))
                    {
                        return true;
                    }
                    break;
                case "0000400003":
                    if (LimitUtils.Limit(357, baseLimit, flag))
                    {
                        return true;
                    }
                    break;

            }
            return false;
        }


        /// <summary>
        /// Always checks id 403 with Read and flag 0, independent of oldmode or cmode. If the check
        /// passes, the grid is left unchanged.
        /// </summary>
        internal void DoCostLimit()
        {

            if (!LimitUtils.Limit(403, OperatorLimit.Read, 0))
            {
                ReportCommon.ReplaceToMack((XWGrid)MainForm.Grid, priceNameList);
            }
            
        }

        public override void Initialize()
        {
            // Takes "parid" from "sztypeid" and falls back to "00000", the first BootId case
            // handled in CheckAtypeLimit.
            PageParams["parid"] = PageParams.GetValue<string>("sztypeid", "00000");
            // When "OrderFlag" is true, BootId keeps its current value; otherwise it follows
            // "parid". As a result, a page opened without "sztypeid" or "OrderFlag" ends up with
            // BootId "00000".
            BootId = PageParams.GetValue<bool>("OrderFlag", false) ? BootId : PageParams.GetValue<string>("parid");
            PageParams["treeOrList"] = TreeOrList.Tree;
            // CheckTypeMode receives the "oldmode" code, or an empty string when the code is
            // absent, and its result is stored as the node-expansion flag.
            PageParams["TreeNodeExpandFlag"] = CheckTypeMode(PageParams.GetValue<string>("oldmode", string.Empty));
            // All four page parameters and BootId are set before this call, so they are already in
            // place when the base initialization runs.
            base.Initialize();
        }        
    }
}
