/*
 * Backs the bill auditing page. Initialize fills the page context from the bill's auditing row and
 * from the current user's reason checks. The web methods carry out the audit, rebuild or trim the
 * bill's check data, or delegate a unique-check deletion. Initialize reads billnumberid and
 * billindextype from the page parameters as ints.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data.SqlClient;
using CarpaServer.vch;
using System.Data;

namespace CarpaServer.Auditing
{
    public class AuditingBillDealService: PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["auditreason"] = AuditingUtils.CheckReason((int)this.PageParams["billnumberid"], (int)this.PageParams["billindextype"]);
            // flag is true when the user's step records the in/out check reason; it disables the
            // audit control and sets ifaudit to 0.
            bool flag = false;

            flag = AuditingBillDealHelper.AuditingContainReason((int)this.PageParams["billnumberid"],
                (int)this.PageParams["billindextype"], AuditingReasonEnum.InOutCheck);

            this.Context["fauditEnable"] = !flag;

            // The over-back-area result only controls visibility and does not affect ifaudit.
            this.Context["overBackVisable"] = AuditingBillDealHelper.AuditingContainReason((int)this.PageParams["billnumberid"],
                (int)this.PageParams["billindextype"], AuditingReasonEnum.OverBackArea);

            IHashObject hashObject = new HashObject();
            hashObject = AuditingBillDealHelper.Select((int)this.PageParams["billnumberid"], (int)this.PageParams["billindextype"]);

            if (hashObject != null)
            {
                hashObject["operateusername"] = AppUtils.UserInfo.UserName;
                hashObject["ifaudit"] = flag ? 0 : 1;

                if (flag)
                {
                    var hasPtype = PTypeCheckInAndOutService.GetPtypeExistForCheckInOrOut((int)this.PageParams["billnumberid"], (int)this.PageParams["billindextype"] == 0);

                    // When the check is required but the bill has no product that can be checked,
                    // the audit is enabled again and ifaudit becomes 1. A system note saying the
                    // bill has no checkable product barcode is also appended to the reason text.
                    if(!hasPtype)
                    {
                        hashObject["ifaudit"] = 1;
                        this.Context["fauditEnable"] = true;

                        this.Context["auditreason"] = this.Context["auditreason"] + "【系统提示:该单据中没有可以校验的商品条码】";

                    }
                }
            }
            // info stays null when no auditing row was found, and then neither operateusername nor
            // ifaudit is set.
            this.Context["info"] = hashObject;           
        }

        [WebMethod]
        public IHashObject BillAuditingDeal(HashObject paramObject, IList gridData, int ptypeCheckResult)
        {
            // The audit runs first, outside ReDoBillData's transaction, and the check data is
            // rebuilt only when ptypeCheckResult is anything other than 1.
            IHashObject hashObject = AuditingUtils.BillAuditingDeal(paramObject);
            
            if (ptypeCheckResult != 1)
            {
                AuditingBillDealHelper.ReDoBillData(paramObject, gridData);
            }
        
            return hashObject;
        }

       [WebMethod]
       public void  DeleteUniqueCheck(Int32 vchcode,bool isorder)
        {
            vch.PTypeCheckInAndOutService.DeleteUniqueCheck(vchcode, isorder);    
        }

       [WebMethod]
       [NeedSyncProxy]
       public void DeleteChecknumForZero(IList data, IHashObject Params)
       {
           // Null data deletes nothing.
           if (data != null)
           {
               using (DbHelper helper = AppUtils.CreateDbHelper())
               {
                   Int32 vchcode = Params.GetValue<Int32>("vchcode", 0);

                   // For each row, detail lines with the row's color and size are deleted when
                   // their header line belongs to this vchcode with the same product, color and
                   // DlyOrder.
                   foreach (IHashObject O in data)
                   {
                       string ptypeid = O.GetValue<string>("ptypeid", "");
                       Int32 colorid = O.GetValue<Int32>("colorid", 0);
                       Int32 sizeid = O.GetValue<Int32>("sizeid", 0);

                       helper.AddParameter("@ptypeid", ptypeid);
                       helper.ExecuteNonQuerySQL(string.Format("DELETE FROM dbo.BakDlyDetaiL WHERE dbo.BakDlyDetaiL.ColorID = {0} AND dbo.BakDlyDetaiL.SizeId = {1} AND EXISTS(SELECT 1 FROM dbo.BakDly WHERE dbo.BakDly.PtypeId = @ptypeid AND dbo.BakDly.Vchcode = {2} AND dbo.BakDly.ColorId = {0} AND dbo.BakDly.DlyOrder = dbo.BakDlyDetaiL.DlyOrder) ", colorid, sizeid, vchcode));
                   }

                   // Afterwards, header lines of the voucher with this AtypeId that have no detail
                   // lines left are removed too.
                   helper.ExecuteNonQuerySQL(string.Format( "DELETE FROM dbo.BakDly WHERE Vchcode = {0} AND AtypeId = '0000100001' AND NOT EXISTS(SELECT 1 FROM dbo.BakDlyDetaiL WHERE dbo.BakDlyDetaiL.DlyOrder = dbo.BakDly.DlyOrder) ",vchcode));
              }            

           }
         
       }

       
        
    }
}
