using System;
using System.Collections.Generic;
using System.Web;
using Galbenia.XiWa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.AC;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
    public abstract class GoodsBillHelper : IGoodsBillHelper, IBillServiceHelper
    {
        /// <summary>
        /// 数据库Helper对象
        /// </summary>
        protected DbHelper dbHelper;
        public abstract IHashObject NewBill();
        public abstract IHashObject LoadBill(int billNumberId);
        public abstract IHashObjectList SaveBill(IHashObject bill);
        public GoodsBillHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }



        #region 附加Grid列查询

        /// <summary>
        /// 根据Grid查询出来的项数据进行匹配查询
        /// </summary>
        /// <param name="info">商品基本信息</param>
        /// <returns></returns>
        public virtual IHashObject GridQueryInfo(HashObject info)
        {
            // A "cargo" value of -1 switches to a storage location lookup; a missing key defaults
            // to "1" and queries goods.
            if (info.GetValue<string>("cargo", "1") == "-1")
            {
                return BillUtils.QueryCargoInfo(dbHelper, info);
            }
            else return BillUtils.GridQueryPtypeInfo(dbHelper, info);
        }
        #endregion
        #region 录入编码查询

        /// <summary>
        /// 此功能查询录入编码,并在查询出来的出来的结果里取第一条
        /// 返回商品的信息即可满足UI的需求
        /// <param name="info">录入编码信息
        /// info.setValue("ddlinput" , '--录入编号'); double
        /// info.setValue("ktypeid" ,  '--仓库id'); string
        /// info.setValue("isret" ,  '--出入库标识,true为入库,false为出库'); boll
        /// info.setValue("accid" ,  '--当前系统的基本账套'); int
        /// info.setValue("stockstatus" ,  '--已审状态true,未审状态false'); bool
        /// info.setValue("outfinish" ,  '--及时的出库完成状态'); bool
        /// info.setValue("asc" ,  '--及时的出库ascOrDesc'); bool
        /// info.setValue("forceOut",  是否强制出库，强制出库可以出负库存，限制出库时出负库存不能过账);
        /// </param>
        /// </summary>
        public IHashObject QueryPtypeEntryCode(HashObject info)
        {
            IHashObjectList infos = BillUtils.QueryEntryCodeGridBaseInfo(dbHelper, info);
            string typeid = string.Empty;
            // The storage location lookup uses the warehouse resolved from its name, not the
            // "ktypeid" passed in.
            typeid = AppUtils.GetBaseTypeid("stock", info.GetValue<string>("strktypename"));
            // Only an exact single match is filled in and returned; zero or several matches return
            // null, so the page cannot pick among ambiguous codes here.
            if (infos.Count == 1)
            {
                BillUtils.QueryPtypeVipPromotePrice(dbHelper, info, infos[0]);

                //获取商品货位
                infos[0]["cargospace"] = BillUtils.QueryPtypeCargoSpace(dbHelper, typeid, infos[0].GetValue<string>("typeid"));
                // GetPtypePrePrice returns the row to use, so the list entry is replaced rather
                // than updated in place.
                infos[0] = BillUtils.GetPtypePrePrice(dbHelper, info.GetValue<string>("stypeid"), infos[0]);
                // The caller's wxproperty is echoed onto each result so the page keeps it per row.
                infos[0]["wxproperty"] = info.GetValue<int>("wxproperty");
                return infos[0];
            }
            else return null;
        }
        /// <summary>
        /// 根据编码信息查询商品信息（包括该商品的扩展信息）
        /// <param name="info">录入编码参数信息
        /// info.setValue("ddlinput" , '--录入编号'); double
        /// info.setValue("ktypeid" ,  '--仓库id'); string
        /// info.setValue("isret" ,  '--出入库标识,true为入库,false为出库'); boll
        /// info.setValue("accid" ,  '--当前系统的基本账套'); int
        /// info.setValue("stockstatus" ,  '--已审状态true,未审状态false'); bool
        /// info.setValue("outfinish" ,  '--及时的出库完成状态'); bool
        /// info.setValue("asc" ,  '--及时的出库ascOrDesc'); bool
        /// info.setValue("forceOut",  是否强制出库，强制出库可以出负库存，限制出库时出负库存不能过账);
        /// </param>
        /// </summary>
        public IHashObjectList QueryPtypeEntryCodeAndPtypeExt(HashObject info)
        {
            IHashObjectList ptypeList = BillUtils.QueryPtypeEntryCodeAndPtypeExt(dbHelper, info);
            string typeid = string.Empty;
            // This typeid is not read below; only the single-match query uses it for storage
            // locations.
            typeid = AppUtils.GetBaseTypeid("stock", info.GetValue<string>("strktypename"));
            for (int i = 0; i < ptypeList.Count; i++)
            {
                BillUtils.QueryPtypeVipPromotePrice(dbHelper, info, ptypeList[i]);
                ptypeList[i] = BillUtils.GetPtypePrePrice(dbHelper, info.GetValue<string>("stypeid"), ptypeList[i]);
                ptypeList[i]["wxproperty"] = info.GetValue<int>("wxproperty");
            }
            return ptypeList;
        }

        /// <summary>
        /// 根据编码和多规格信息查询商品信息（包括该商品的扩展信息）
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public IHashObjectList QueryPtypeBaseInfoByAllData(HashObject info)
        {
            IHashObjectList ptypeList = BillUtils.QueryPtypeBaseInfoByAllData(dbHelper, info);
            string typeid = string.Empty;
            typeid = AppUtils.GetBaseTypeid("stock", info.GetValue<string>("strktypename"));
            for (int i = 0; i < ptypeList.Count; i++)
            {
                BillUtils.QueryPtypeVipPromotePrice(dbHelper, info, ptypeList[i]);
                ptypeList[i] = BillUtils.GetPtypePrePrice(dbHelper, info.GetValue<string>("stypeid"), ptypeList[i]);
                ptypeList[i]["wxproperty"] = info.GetValue<int>("wxproperty");
            }
            return ptypeList;
        }
        #endregion
    }
}
