/*
 * Routes a clicked chat-panel message to the page that shows it. It also adds extension methods
 * that drop duplicate hash objects from a list by a chosen key. ChatPanelDoOk picks a private
 * viewer by message type, and each viewer fills a page or bill traveler with parameters and opens
 * it, modally or as an MDI page. The two auditing viewers first ask a service through
 * IMNoSockUtils for permission and data, and stop with an alert when the answer is no.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;

namespace CarpaClient.IM
{
    public static class IMUtils
    {
        /// <summary>
        /// Bill and off-bill messages reach a bare break and open nothing. For schedule and OA
        /// messages pars is turned into a string id with ToString, so a null pars throws there. For
        /// the two auditing types pars is cast to a hash object.
        /// </summary>
        public static void ChatPanelDoOk(AlsaLix.MessageType msgType, object pars)
        {
            switch (msgType)
            {
                case AlsaLix.MessageType.BillMessage:
                case AlsaLix.MessageType.OffBillMessage:
                    break;
                case AlsaLix.MessageType.ScheduleMessage:
                    ViewSchedule(pars.ToString());
                    break;
                case AlsaLix.MessageType.AuditingMessage:
                    ViewAuditing(pars as HashObject);
                    break;
                case AlsaLix.MessageType.AuditingBill:
                    ViewAuditingBill(pars as HashObject);
                    break;
                case AlsaLix.MessageType.OAMessage:
                    ViewArticle(pars.ToString());
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the schedule page modally in view mode, with the schedule id and the view and oa
        /// flags set in its parameters before ExecuteModal.
        /// </summary>
        private static void ViewSchedule(string scheduleid)
        {
            PageAction page = ObjectFactory.Create<PageAction>(typeof(Crm.ScheduleAction));
            page.PageParams["view"] = 1;
            page.PageParams["oa"] = 1;
            page.PageParams["id"] = scheduleid;
            page.ExecuteModal();
        }

        private static void ViewAuditing(IHashObject hashPar)
        {
            PageAction page = ObjectFactory.Create<PageAction>(typeof(Auditing.AuditingBillPlateAction));
            // The argument passed in is replaced here. The page parameters come from a fresh
            // AuditingBillDate call, and its ifHaveAuditBill flag decides whether the page opens.
            hashPar = new IMNoSockUtils().AuditingBillDate();
            // The direct cast needs that entry to hold a boxed bool.
            if (!(bool)hashPar["ifHaveAuditBill"])
            {
                UIUtils.CheckAlert(true, "没有待审核列表查看权限");
                return;
            }
            page.PageParams = hashPar;
            page.ExecuteMDI();
        }

        private static void ViewAuditingBill(IHashObject hashPar)
        {
            IMNoSockUtils actions = new IMNoSockUtils();
            // Checks read permission for the message's bill type before fetching the bill. Without
            // it an alert is shown and nothing opens.
            if (!actions.Service.ReadLimit(hashPar.GetValue<int>("billtype")))
            {
                UIUtils.CheckAlert(true, "没有权限,不能调单");
                return;
            }
            IHashObject retBillData = actions.Service.GetBillData(hashPar);
            UIUtils.CheckError(retBillData == null, "选择的单据不需要待审核");
            ShowBillTraveler traveler;
            // ifcheck defaults to "f" when absent, so a bill without that field opens as a draft.
            // Any other value opens it in audit mode.
            if (retBillData.GetValue<string>("ifcheck", "f") == "f")
            {
                traveler = new ShowBillTraveler(EShowBillModel.DraftBill);
            }
            else
            {
                traveler = new ShowBillTraveler(EShowBillModel.AuditBill);
            }
            // ifaudit defaults to 0. The bill is then shown modally under the billtype taken from
            // the fetched data.
            traveler.IfAudit = retBillData.GetValue<int>("ifaudit", 0);
            traveler.EShowModal = EShowModal.Modal;
            traveler.ShowBill(retBillData, retBillData.GetValue<int>("billtype"));
        }

        private static void ViewArticle(string articleid)
        {
            PageAction page = ObjectFactory.Create<PageAction>(typeof(NewOA.BBS_ArticleDetailAction));
            page.PageParams["id"] = articleid;
            // The article form is stretched to the application host's full height before it opens.
            page.Form.Height = UIUtils.ApplicationHostSize.Height;
            page.ExecuteModal();
        }

        /// <summary>
        /// IHashObjectList按某属性去重
        /// </summary>
        /// <typeparam name="TCompareArgs"></typeparam>
        /// <param name="objList"></param>
        /// <param name="getCompareVal"></param>
        /// <returns></returns>
        public static IHashObjectList DistinctBy<TCompareArgs>(this IHashObjectList objList, Func<IHashObject, TCompareArgs> getCompareVal)
        {
            // Returns null, not an empty list, for null or empty input. The first item seen for
            // each key is kept and later ones are skipped. For example, keys A, B, A give two
            // items: the first A and B. A null key makes the Dictionary throw.
            if (objList == null || objList.Count == 0) return null;
            System.Collections.Generic.Dictionary<TCompareArgs, IHashObject> dic = new System.Collections.Generic.Dictionary<TCompareArgs, IHashObject>();
            foreach (IHashObject item in objList)
            {
                TCompareArgs key = getCompareVal(item);
                if (dic.ContainsKey(key))
                {
                    continue;
                }
                dic.Add(key, item);
            }
            HashObjectList retList = new HashObjectList();
            retList.AddRange(dic.Values);
            return retList;
        }

        /// <summary>
        /// IList按某属性去重
        /// </summary>
        /// <typeparam name="TCompareArgs"></typeparam>
        /// <param name="objList"></param>
        /// <param name="getCompareVal"></param>
        /// <returns></returns>
        public static IHashObjectList DistinctBy<TCompareArgs>(this System.Collections.IList objList, Func<IHashObject, TCompareArgs> getCompareVal)
        {
            if (objList == null || objList.Count == 0) return null;
            System.Collections.Generic.Dictionary<TCompareArgs, IHashObject> dic = new System.Collections.Generic.Dictionary<TCompareArgs, IHashObject>();
            foreach (var itemObj in objList)
            {
                // Entries that are not IHashObject are skipped. A non-empty list holding none of
                // them therefore yields an empty list rather than null.
                IHashObject item = itemObj as IHashObject;
                if (item == null)
                {
                    continue;
                }
                TCompareArgs key = getCompareVal(item);
                if (dic.ContainsKey(key))
                {
                    continue;
                }
                dic.Add(key, item);
            }
            HashObjectList retList = new HashObjectList();
            retList.AddRange(dic.Values);
            return retList;
        }
    }
}
