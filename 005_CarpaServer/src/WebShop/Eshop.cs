/*
 * Builds parameter sets for a remote e-shop service and passes each to CommonService.GetData,
 * returning its IHashObject reply unchanged. Every public method creates a new HashObject, puts a
 * "method" key naming the remote operation from one of the static string fields, adds its own
 * arguments under the service's key names, and makes one GetData call. List arguments are
 * serialized to a single JSON string under "datastr". The date-range queries also send the current
 * user's ID and, all but one, a fixed list of requested fields. The class keeps no mutable state,
 * so its methods can be called in any order.
 */
using Galbenia.Web.Script;
using System.Data.SqlClient;


namespace CarpaServer.WebShop
{
    public static class Eshop
    {
        /// <summary>
        ///企业自注册(线下企业)
        /// </summary>
        public static readonly string REGISTERCOMPANY = "eshop.companyoffline.register";
        /// <summary>
        ///企业自注册(供应商)
        /// </summary>
        public static readonly string REGISTER = "eshop.company.product.register";
        /// <summary>
        /// 企业自注册(线下企业)
        /// </summary>
        /// <param name="companyname">企业名称</param>
        /// <param name="trade">经营范围</param>
        /// <param name="contactor">联系人</param>
        /// <param name="phone">联系电话</param>
        /// <param name="email">email</param>
        /// <param name="address">联系地址</param>
        /// <param name="coustomfiled_title">自定义分类名称</param>
        /// <param name="productname">分类名称</param>
        /// <param name="password">密码【获取淘宝订单信息及发货使用这个密码</param>
        /// <returns></returns>
        public static IHashObject EshopCompanyProductRegister(
            string companyname,string trade,string contactor,string phone,string email,string address,string coustomfiled_title, string productname,
            string password)
        {
            // Both overloads share one name; the nine-argument form resolves here and sends
            // REGISTERCOMPANY, while the four-argument form sends REGISTER.
            IHashObject param = new HashObject();
            param.Add("method", REGISTERCOMPANY);
            param.Add("companyname", companyname);
            param.Add("trade", trade);
            param.Add("contactor", contactor);
            param.Add("phone", phone);
            param.Add("email", email);
            param.Add("address", address);
            param.Add("password", password);
            param.Add("productname", productname);
            // Keys are added in a different order from the parameter list; only the key names
            // matter to the service, and each key is added once.
            param.Add("coustomfiled_title", coustomfiled_title);

            // The reply is returned as received, so reading the outcome of the registration is
            // left to the caller.
            return CommonService.GetData(param);
        }
        /// <summary>
        /// 企业自注册(供应商)
        /// </summary>
        /// <param name="companyname">企业名称</param>
        /// <param name="coustomfiled_title">自定义分类名称</param>
        /// <param name="productname">分类名称</param>
        /// <param name="password">密码【获取淘宝订单信息及发货使用这个密码</param>
        /// <returns></returns>
        public static IHashObject EshopCompanyProductRegister(
            string companyname, string coustomfiled_title, string productname,
            string password)
        {
            // Supplier registration sends only these four values; the contact fields of the other
            // overload are not part of this request.
            IHashObject param = new HashObject();
            param.Add("method", REGISTER);
            param.Add("companyname", companyname);          
            param.Add("coustomfiled_title", coustomfiled_title);
            param.Add("productname", productname);
            param.Add("password", password);

            return CommonService.GetData(param);
        }

        /// <summary>
        /// 一号店配送方式
        /// </summary>
        private static readonly string LOGISTICS = "eshop.logistics.get";
        /// <summary>
        /// Takes no arguments, so the request carries nothing but the method name.
        /// </summary>
        public static IHashObject EshopLogisticsGet()
        {
            IHashObject param = new HashObject();
            param.Add("method", LOGISTICS);

            return CommonService.GetData(param);

        }

        /// <summary>
        /// 商品批量导入
        /// </summary>
        private static readonly string BASEINFOIMPORT = "eshop.product.baseinfo.import";
        public static IHashObject ProductBaseinfoImport(string type, IHashObjectList data)
        {
            IHashObject param = new HashObject();
            param.Add("method", BASEINFOIMPORT);
            param.Add("type", type);
            // The whole list is turned into one JSON string so it travels as a single "datastr"
            // value; an empty list is still sent as a request.
            param.Add("datastr", Galbenia.Web.Script.Json.Serialize(data));

            return CommonService.GetData(param);

        }
        /// <summary>
        /// 电商平台
        /// </summary>
        private static readonly string ESHOPS= "eshop.eshops.get";
        public static IHashObject EshopEshopsGet()
        {
            IHashObject param = new HashObject();
            param.Add("method", ESHOPS);

            return CommonService.GetData(param);

        }

        /// <summary>
        /// 店铺商家外部编码
        /// </summary>
        private static readonly string SELLERCID = "eshop.sellercid.get";
        public static IHashObject EshopSellercidGet(string eshopid)
        {
            IHashObject param = new HashObject();
            param.Add("method", SELLERCID);
            // The shop is identified only by this string; it goes out under the key "eshopid".
            param.Add("eshopid", eshopid);

            return CommonService.GetData(param);
        }

        /// <summary>
        /// 平台商品列表
        /// </summary>
        private static readonly string PTYPES = "eshop.ptypes.get";
        /// <summary>
        /// Argument names differ from the keys sent: ptypestatus goes out as "status" and ptypename
        /// as "title". pagesize and pageno are added as ints and the paging itself happens on the
        /// service side.
        /// </summary>
        public static IHashObject EshopPtypesGet(string eshopid, string ptypestatus, string ptypename, string sellercid,string outerid, int pagesize, int pageno)
        {
            IHashObject param = new HashObject();
            param.Add("method", PTYPES);
            param.Add("eshopid", eshopid);
            param.Add("status", ptypestatus);
            param.Add("title", ptypename);
            param.Add("sellercid", sellercid);
            param.Add("outerid", outerid);
            param.Add("pagesize", pagesize);
            param.Add("pageno", pageno);
            return CommonService.GetData(param);

        }
        /// <summary>
        /// 查询平台商品
        /// </summary>
        private static readonly string ESHOPPTYPESGETIIDS = "eshop.ptypes.get.iids";
        public static IHashObject EshopPtypesGetIids(string eshopid, string iid, string outerid, int pagesize, int pageno)
        {
            IHashObject param = new HashObject();
            param.Add("method", ESHOPPTYPESGETIIDS);
            param.Add("eshopid", eshopid);
            // The single iid string is sent under the plural key "iids"; this method does no
            // splitting or joining, so any list form must already be in the string the caller
            // passes.
            param.Add("iids", iid);
            param.Add("outerid", outerid);         
            param.Add("pagesize", pagesize);
            param.Add("pageno", pageno);
            return CommonService.GetData(param);
        }
        /// <summary>
        /// 返回已发货的订单【关闭推送功能的】
        /// </summary>
        private static readonly string SENDEDORDERS = "eshop.sendedorders.get";
        /// <summary>
        /// begindate goes out under the key "startdate"; both dates stay strings, so their format
        /// is whatever the caller supplies.
        /// </summary>
        public static IHashObject EshopSendedordersGet(
            string begindate, 
            string enddate, 
            int pagesize, 
            int pageno,
            bool use_has_next
          )
        {
            IHashObject param = new HashObject();
            param.Add("method", SENDEDORDERS);
            param.Add("startdate", begindate);
            param.Add("enddate", enddate);
            param.Add("pagesize", pagesize);
            param.Add("pageno", pageno);
            // AppUtils.UserInfo.UserID is read at call time, so the request carries whichever user
            // is current when the method runs.
            param.Add("etypeouterid", AppUtils.UserInfo.UserID);
            param.Add("use_has_next", use_has_next);
            // The requested columns are a fixed comma-separated string; the same list is repeated
            // in the incremental variant, so if both must return the same shape, a change here
            // needs the same change there.
            param.Add("fields", "vchcode,number,date,summary,comment,kOuterid,kfullname,eshopid,createtype,tradeid,tradestatus,paytime,total,mallfee,customerfreightfee,customershopaccount,receiver,receiverProvince,receiverCity,receiverDistrict,receiverAddress,receiverPhone,receiverMobile,receiverZipcode,customerShippingType,freighttype,sellerFlag,auditorOuterid,auditorfullname,senderOuterid,senderfullname,sendDate,sendRemark,freightbtypeOuterid,freightbfullname,freightBillNo,freightFee,weight,freightfee_settleDate,freightfee_Settled,buyerMessage,sellerMemo,iscod,codfee,freightbtypeouterid");
            return CommonService.GetData(param);
        }

        /// <summary>
        /// 返回已发货的订单【关闭推送功能的】【增量同步】
        /// </summary>
        private static readonly string SENDEDORDERSINCREMENT = "eshop.sendedorders.increment.get";
        /// <summary>
        /// Takes the same arguments and builds the same request as EshopSendedordersGet; only the
        /// method name differs, selecting the incremental operation.
        /// </summary>
        public static IHashObject EshopSendedordersIncrementGet(
            string begindate,
            string enddate,
            int pagesize,
            int pageno,
            bool use_has_next
          )
        {
            IHashObject param = new HashObject();
            param.Add("method", SENDEDORDERSINCREMENT);
            param.Add("startdate", begindate);
            param.Add("enddate", enddate);
            param.Add("pagesize", pagesize);
            param.Add("pageno", pageno);
            param.Add("etypeouterid", AppUtils.UserInfo.UserID);
            param.Add("use_has_next", use_has_next);
            param.Add("fields", "vchcode,number,date,summary,comment,kOuterid,kfullname,eshopid,createtype,tradeid,tradestatus,paytime,total,mallfee,customerfreightfee,customershopaccount,receiver,receiverProvince,receiverCity,receiverDistrict,receiverAddress,receiverPhone,receiverMobile,receiverZipcode,customerShippingType,freighttype,sellerFlag,auditorOuterid,auditorfullname,senderOuterid,senderfullname,sendDate,sendRemark,freightbtypeOuterid,freightbfullname,freightBillNo,freightFee,weight,freightfee_settleDate,freightfee_Settled,buyerMessage,sellerMemo,iscod,codfee,freightbtypeouterid");
            return CommonService.GetData(param);
        }

        /// <summary>
        /// 平台商品编码更新
        /// </summary>
        private static readonly string UPDATEOUTERID = "eshop.ptypes.update.outerid";
        /// <summary>
        /// Sends the same payload as EshopPtypesOuteridUpdate, but the method string differs
        /// ("update.outerid" against "outerid.update"), so the two reach different remote
        /// operations despite sharing a summary.
        /// </summary>
        public static IHashObject EshopPtypesUpdateOuterid(IHashObjectList data)
        {
            IHashObject param = new HashObject();
            param.Add("method", UPDATEOUTERID);
            param.Add("datastr", Galbenia.Web.Script.Json.Serialize(data));

            return CommonService.GetData(param);
        }

        /// <summary>
        /// 平台商品编码更新
        /// </summary>
        private static readonly string ESHOPPTYPESOUTERIDUPDATE = "eshop.ptypes.outerid.update";
        public static IHashObject EshopPtypesOuteridUpdate(IHashObjectList data)
        {
            IHashObject param = new HashObject();
            param.Add("method", ESHOPPTYPESOUTERIDUPDATE);
            param.Add("datastr", Galbenia.Web.Script.Json.Serialize(data));

            return CommonService.GetData(param);
        }
        /// <summary>
        /// 平台商品库存更新
        /// </summary>
        private static readonly string UPDATEQTY = "eshop.ptypes.update.qty";
        /// <summary>
        /// Same payload as EshopPtypesQtyUpdate; only the method string differs ("update.qty"
        /// against "qty.update"), so the choice between them decides which remote operation runs.
        /// </summary>
        public static IHashObject EshopPtypesUpdateQty(IHashObjectList data)
        {
            IHashObject param = new HashObject();
            param.Add("method", UPDATEQTY);
            param.Add("datastr", Galbenia.Web.Script.Json.Serialize(data));

            return CommonService.GetData(param);
        }

        /// <summary>
        /// 平台商品库存更新
        /// </summary>
        private static readonly string ESHOPPTYPESQTYUPDATE = "eshop.ptypes.qty.update";
        public static IHashObject EshopPtypesQtyUpdate(IHashObjectList data)
        {
            IHashObject param = new HashObject();
            param.Add("method", ESHOPPTYPESQTYUPDATE);
            param.Add("datastr", Galbenia.Web.Script.Json.Serialize(data));

            return CommonService.GetData(param);
        }

        /// <summary>
        /// 返回退货单【关闭推送功能的】
        /// </summary>
        private static readonly string REFUNDORDERS = "eshop.refundorders.get";
        /// <summary>
        /// Built like the sent-order query, with the same date, paging and user keys, but it
        /// requests a different fixed field list suited to return records.
        /// </summary>
        public static IHashObject EshopRefundordersGet(
            string begindate,
            string enddate,
            int pagesize,
            int pageno,
            bool use_has_next
          )
        {
            IHashObject param = new HashObject();
            param.Add("method", REFUNDORDERS);
            param.Add("startdate", begindate);
            param.Add("enddate", enddate);
            param.Add("pagesize", pagesize);
            param.Add("pageno", pageno);
            param.Add("etypeouterid", AppUtils.UserInfo.UserID);
            param.Add("use_has_next", use_has_next);
            // This list is duplicated in EshopRefundordersIncrementGet; keep the two in step if
            // both are expected to return the same columns.
            param.Add("fields", "vchcode,date,summary,eshopid,backType,backReason,backETypeOuterid,backEtypeFullnameSnapshot,comment,srcSendVchcode,destSendVchcode,kOuterid,kfullnameSnapshot,eOuterid,efullname,total,mallfee,number");

            return CommonService.GetData(param);
        }


        /// <summary>
        /// 返回退货单【关闭推送功能的】【增量同步】
        /// </summary>
        private static readonly string REFUNDORDERSINCREMENT = "eshop.refundorders.increment.get";
        /// <summary>
        /// Mirrors EshopRefundordersGet key for key; only the method name changes to the
        /// incremental operation.
        /// </summary>
        public static IHashObject EshopRefundordersIncrementGet(
            string begindate,
            string enddate,
            int pagesize,
            int pageno,
            bool use_has_next
          )
        {
            IHashObject param = new HashObject();
            param.Add("method", REFUNDORDERSINCREMENT);
            param.Add("startdate", begindate);
            param.Add("enddate", enddate);
            param.Add("pagesize", pagesize);
            param.Add("pageno", pageno);
            param.Add("etypeouterid", AppUtils.UserInfo.UserID);
            param.Add("use_has_next", use_has_next);
            param.Add("fields", "vchcode,date,summary,eshopid,backType,backReason,backETypeOuterid,backEtypeFullnameSnapshot,comment,srcSendVchcode,destSendVchcode,kOuterid,kfullnameSnapshot,eOuterid,efullname,total,mallfee,number");

            return CommonService.GetData(param);
        }

        /// <summary>
        /// 快递物流费用
        /// </summary>
        private static readonly string FREIGHTFEE = "eshop.freightfee.get";
        /// <summary>
        /// Same date, paging, user and use_has_next keys as the other date-range queries, with its
        /// own fixed list of freight-fee columns.
        /// </summary>
        public static IHashObject EshopFreightfeeGet(
            string begindate,
            string enddate,
            int pagesize,
            int pageno,
            bool use_has_next
          )
        {
            IHashObject param = new HashObject();
            param.Add("method", FREIGHTFEE);
            param.Add("startdate", begindate);
            param.Add("enddate", enddate);
            param.Add("pagesize", pagesize);
            param.Add("pageno", pageno);
            param.Add("etypeouterid", AppUtils.UserInfo.UserID);
            param.Add("use_has_next", use_has_next);
            param.Add("fields", "vchcode,freightOuterid,freightfullname,eOuterid,efullname,number,inputOuterid,inputfullname,freightfeeTotal,gathertotal,freightfeesettledate,commtent,summary");

            return CommonService.GetData(param);
        }
 
        /// <summary>
        /// 快递物流费用[增量同步]
        /// </summary>
        private static readonly string FREIGHTFEEINCREMENT = "eshop.freightfee.increment.get";
        /// <summary>
        /// Unlike every other date-range query here, no "fields" entry is added, so this request
        /// names no columns.
        /// </summary>
        public static IHashObject EshopFreightfeeIncrementGet(
            string begindate,
            string enddate,
            int pagesize,
            int pageno,
            bool use_has_next
          )
        {
            IHashObject param = new HashObject();
            param.Add("method", FREIGHTFEEINCREMENT);
            param.Add("startdate", begindate);
            param.Add("enddate", enddate);
            param.Add("pagesize", pagesize);
            param.Add("pageno", pageno);
            param.Add("etypeouterid", AppUtils.UserInfo.UserID);
            param.Add("use_has_next", use_has_next);

            return CommonService.GetData(param);
        }

        /// <summary>
        /// 平台商品上传
        /// </summary>
        private static readonly string  ESHOPPTYPEUPLOAD = "eshop.ptype.upload";
        public static IHashObject EshopPtypeUpload(IHashObjectList data)
        {
            IHashObject param = new HashObject();
            param.Add("method", ESHOPPTYPEUPLOAD);
            // The list is sent as one JSON string, the same way as the import and update methods
            // above.
            param.Add("datastr", Galbenia.Web.Script.Json.Serialize(data));

            return CommonService.GetData(param);
        }
  }
}
