/*
 * Drives the web shop upload page. Initialize attaches the product data source and an empty info
 * object. UpdatePtype turns the selected grid rows into product records, each with its color and
 * size SKUs, and sends the whole list to Eshop.EshopPtypeUpload in one call. QueryPtypeSC supplies
 * the SKU rows for each product.
 */
using System;
using System.Collections;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Collections.Generic;


namespace CarpaServer.WebShop
{
	public class UploadPtypeService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();

			Context["dataSource"] = new UploadPtypeDataSource(PageParams);
            Context["info"]=new HashObject();
		}
        /// <summary>
        /// 上传产品到网店
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject UpdatePtype(IList list)
        {
            IHashObjectList itemlist=new HashObjectList();
            IHashObject itemHash=new HashObject();
            // Rows that share a ptypeid are sent once: the first row wins and itemHash makes later
            // ones skip.
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject item = list[i] as HashObject;
                if (itemHash.ContainsKey(item.GetValue<string>("ptypeid"))) continue;
                IHashObject itemptype = new HashObject();
                itemptype["FullName"]=item.GetValue<string>("ptypeid_pfullname", "");
                itemptype["Name"]=item.GetValue<string>("ptypeid_pname", "");
                itemptype["OuterId"]=item.GetValue<string>("barcode", "");
                itemptype["UserCode"]=item.GetValue<string>("usercode", "");
                // Every field is copied as a string with empty as the default, so a missing price
                // reaches the upload as "" rather than 0.
                itemptype["Price"]=item.GetValue<string>("price", "");
                itemptype["Type"]=item.GetValue<string>("type", "");
                itemptype["Standard"] = item.GetValue<string>("standard", "");
                itemptype["Area"] = item.GetValue<string>("area", "");
                itemptype["Unit"] = item.GetValue<string>("unit", "");
                itemptype["Unit1"] = item.GetValue<string>("unit1", "");
                itemptype["Unit2"] = item.GetValue<string>("unit2", "");
                itemptype["Unitrate1"] = item.GetValue<string>("unitrate1", "");
                itemptype["Unitrate2"] = item.GetValue<string>("unitrate2", "");
                IHashObjectList skuList = new HashObjectList();
                // Each product runs its own SKU query on a separate connection, and a product with
                // no barcode rows gets an empty Skus array.
                System.Data.DataTable dt = QueryPtypeSC(item.GetValue<string>("ptypeid"));
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    var skuItem = new HashObject();
                    // For color "Red" and size "M" the name is "颜色：Red 尺码：M".
                    skuItem["SkuName"] = "颜色：" + dr["cname"].ToString() + " 尺码：" + dr["sname"].ToString();
                    skuItem["OuterId"] = dr["fullbarcode"].ToString();
                    skuItem["barcode"] = dr["barcode"].ToString();
                    // Each SKU takes its product row's deleted state: 1 when isdelete is "是", and
                    // 0 otherwise, including when the value is missing.
                    skuItem["IsDelete"] = item.GetValue<string>("isdelete","否").Equals("是")?1:0;
                    skuList.Add(skuItem);
                }
                ICollection<IHashObject> skuCollection = skuList;
                // The SKU hashes are copied into a plain object array, and that array is what is
                // stored under Skus.
                object[] skus = new object[skuCollection.Count];
                int skuIndex = 0;
                foreach (IHashObject sku in skuCollection) skus[skuIndex++] = sku;
                itemptype["Skus"]= skus;
                itemptype["isDelete"] = item.GetValue<string>("isdelete", "否").Equals("是") ? 1 : 0;
                itemptype["isStop"] = item.GetValue<string>("isstop", "否").Equals("是") ? 1 : 0;
                // The ptypeid is marked as done only after its product record has been built.
                itemHash[item.GetValue<string>("ptypeid")] = 1;
                itemlist.Add(itemptype);
            }
            return Eshop.EshopPtypeUpload(itemlist);
        }

        public System.Data.DataTable QueryPtypeSC(string typeid)
        {
            // Joins every barcode row of the product to its color and size names. The extra
            // barcode comes from the bar type with the lowest pri among those not named '系统码', and
            // is '' when that combination has none.
            string strSql = "select pb.fullbarcode,c.name cname,s.name sname,ISNULL(mb.barcode,'') barcode from ptypebar pb inner join ptypecolor pc on pb.ptypeid=pc.ptypeid and pb.colorid=pc.colorid inner join ptypesize ps on pb.ptypeid=ps.ptypeid and pb.sizeid=ps.sizeid inner join color c on pc.colorid=c.colorid inner join size s on ps.sizeid=s.sizeid left join (select ptypeid,colorid,sizeid,barcode from MultiBarList m inner join PtypeBarType p on m.BarTypeID=p.BarTypeID where p.pri=(select min(pri) from PtypeBarType where Barname<>'系统码')) mb ON pb.ptypeid=mb.ptypeid and pb.colorid=mb.colorid and pb.sizeid=mb.sizeid where pb.ptypeid=@typeid";
            IHashObject vPars = new HashObject();
            vPars["typeid"] = typeid;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return db.ExecuteSQL(strSql, vPars);
            }
        }
	}
}
