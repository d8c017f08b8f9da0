/*
 * Sends local stock and employee lists to a remote shop API and reports the result as a message
 * exception. Initialize needs an app key and stores an admin login link; UpdateStockOPService
 * reads both lists, then posts each through UpdateBaseInfo under its own type tag.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.ShopExchange
{
    [NeedLogin]
    public class EshopApplyService : PageService
    {
        #region 初始化参数
        public override void Initialize()
        {
            EshopAppUtils.EshopAppUtilsInit();
            // Checked before base initialization, so an unregistered setup stops before the
            // context is built.
            if (EshopAppUtils.AppKey == string.Empty)
                throw new MessageException("请先进行注册验证！");
            base.Initialize();
            // The link is the admin URL plus the "paras" value from a login call made with no
            // parameters.
            Context["adminloginurl"] = EshopAppUtils.AdminLoginUrl + EshopAppUtils.EshopMethodAPI(new HashObject(), EshopAppUtils.MethodName.LoginEshop).GetValue<string>("paras");
        }
        #endregion

        #region 同步操作员或者仓库信息
        /// <summary>
        /// 同步操作员或者仓库信息
        /// </summary>
        [WebMethod]
        public void UpdateStockOPService()
        {
            IHashObjectList stocklist,etypelist;
            using (DbHelper db=AppUtils.CreateDbHelper())
            {
                stocklist = db.Select(@"SELECT typeId ,usercode,FullName  FROM Stock WHERE sonnum=0 AND typeId<>'00000'");
                etypelist = db.Select(@"SELECT typeId ,usercode,FullName FROM employee JOIN loginuser ON typeId=etypeid WHERE Department IS  NOT NULL");
                if (stocklist.Count==0)
                {
                    throw new MessageException("没有仓库可以同步！");
                }
                if (etypelist.Count==0)
                {
                    throw new MessageException("没可以同步！");
                }
            }
            // The second upload runs even when the first returns false.
            bool s = UpdateBaseInfo(stocklist, "ktype");
            bool e= UpdateBaseInfo(etypelist, "etype");
            string msg = "同步成功！";
            if (!s || !e) msg = "同步失败！";
            // Success and failure alike end as a MessageException.
            throw new MessageException(msg);
            
        }

        private bool UpdateBaseInfo(IHashObjectList datalist, string type)
        {
            // The whole list goes as one JSON string.
            string datastr = Galbenia.Web.Ajax.JavaScriptSerializer.CreateInstance().Serialize(datalist, JavaScriptSerializer.SerializationFormat.Json);
            IHashObject para = new HashObject();
            para["datastr"] = datastr;
            para["type"] = type;
            HashObject ret = EshopAppUtils.EshopMethodAPI(para, EshopAppUtils.MethodName.UpdateStockOPInfo);
            // A returned code of 0 means success.
            return ret.GetValue<int>("code", 0) == 0;
        }
        #endregion
    }
}
