/*
 * Page service for editing a material (ptype) record. STR_QUERY_PINFO is a template whose {0} is
 * the typeid; it joins ptype with its extension, price and supplier rows. Initialize passes it to
 * PtypePageHelper.GetEditData and also fills Context with the pictures, the stop flags, the
 * auto-type list and the free-item setting. Web methods check the name, entry code and user code
 * for duplicates through BaseUtils, and they add or save through PtypePageHelper. They also manage
 * pictures, both as PType_Picture rows and as files under data\PTypeImg\ in the application
 * directory.
 */
using System;
using System.IO;
using System.Text;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer.Common;


namespace CarpaServer.QP.Base
{
    /// <summary>
    /// ptypeEdit服务对象
    /// </summary>
    [NeedLogin]
    public class PtypeEditService : PageService
    {
        //获取物料详细信息
        private const string STR_QUERY_PINFO = @"
				select 
					unitrate = case when p.unit2='' then p.unit1 else p.unit2+'+''/''+'+p.unit1+'+''(1:''+'+dbo.fn_sms_format(p.unitrate1)+'+'')' end,
					p.typeId,
				   p.ParId,
				   p.leveal,
				   p.sonnum,                   
				   p.soncount,
				   p.CanModify,
				   p.UserCode,
				   p.FullName,
				   p.[Name],
				   p.Standard,
				   p.[Type],
				   p.Area,
				   p.Unit1,
				   p.Unit2,
				   p.UnitRate1,
				   p.UnitRate2,
				   p.UsefulLifeMonth,
				   p.UsefulLifeDay,
				   p.Comment,
				   p.recPrice,
				   p.deleted,
				   p.ColorGroupID,
				   p.SizeGroupID,
				   p.EntryCode,
				   p.IfSerial,
				   p.PyCode,
				   p.SerialCount,
				   p.ValidDays,
				   p.XiWaMaxNumber,
				   p.DwgNo,
				   p.ImgURL,
                   p.integral,
					e.Brand,
					e.Import,
					e.GeneralType,
					e.GeneralDwgNo,
					e.[Property],
					e.PackageQty,
					e.[Weight],
					e.TaxNumber,
					e.Taxrate,
					e.BTypeID,
					b.fullname AS BFullname,
					e.FcUnit,
					e.FcPrice,
					pp.PreBuyPrice1,
					pp.PreBuyPrice2,
					pp.PreBuyPrice3,
					pp.PreBuyPrice4,
					pp.PreBuyPrice5,
                    pp.TopBuyPrice,
					pp.PreSalePrice1,
					pp.PreSalePrice2,
					pp.PreSalePrice3,
					pp.PreSalePrice4,
					pp.PreSalePrice5,
					pp.PreSalePrice6,
					pp.PreSalePrice7,
					pp.PreSalePrice8,
					pp.PreSalePrice9,
					pp.PreSalePrice10,
					pp.RetailPrice,
					pp.TopSalePrice,
					pp.LowSalePrice			
				from ptype  p
				LEFT JOIN QP_PType_Ext e ON p.typeid= e.ptypeid
				LEFT JOIN PType_Price pp ON p.typeid = pp.ptypeid				
				LEFT JOIN dbo.btype b ON e.BTypeID= b.typeid  
				where p.typeid='{0}'";
 
        #region 页面显示
        public override void Initialize()
        {
            base.Initialize();
            Context["obj"] = PtypePageHelper.GetEditData(PageParams, STR_QUERY_PINFO);
            Context["imgList"] = GetImgList(PageParams.GetValue<string>("typeid"));
            // Each of these two lines calls GetDeletedandstopbuyById on its own and keeps one key,
            // so the ptype row is read twice.
            Context["stopbuy"] = GetDeletedandstopbuyById(PageParams.GetValue<string>("typeid"))["stopbuy"];
            Context["ptypestop"] = GetDeletedandstopbuyById(PageParams.GetValue<string>("typeid"))["ptypestop"];
            ///2011-09-02 修改新增物料的规则类型为自动类型
            Context["autotypelist"] = GetAutoTypeList();
            Context["IfUserFreeCustom"] = SysData.IsFreeItem;//是否开启自由量配置
        }
        #endregion
        [NeedSyncProxy, WebMethod]
        public HashObject GetDeletedandstopbuyById(string ptypeid)
        {
            // Both keys default to empty strings, which is what comes back for an empty id or when
            // no row matches.
            HashObject hash = new HashObject();
            hash["stopbuy"] = "";
            hash["ptypestop"] = "";
            if (ptypeid != "")
            {
                DataRow dr = AppUtilsFunction.ExecuteFirstRowSQL(@"select deleted,StopBuy From ptype where typeid ='" + (ptypeid ?? "").Replace("'", "''") + "'");
                if (dr != null)
                {
                    // The indices follow the select order: column 0 is deleted and column 1 is
                    // StopBuy.
                    hash["stopbuy"] = dr[1];
                    hash["ptypestop"] = dr[0];
                }
            }
            return hash;
        }

        /// <summary>
        /// Returns "fullname=fullname" pairs from autotype in id order, joined by commas with the
        /// trailing comma cut; rows A and B give "A=A,B=B", and no rows give "".
        /// </summary>
        public string GetAutoTypeList()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable dt = dbHelper.ExecuteSQL(@"select * from autotype order by id");
                if (dt == null)
                {
                    return "";
                }
                StringBuilder strArr = new StringBuilder();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    strArr.Append(dt.Rows[i]["fullname"].ToString()+"="+dt.Rows[i]["fullname"].ToString()+",");
                }
                if (strArr.Length > 0)
                { return strArr.ToString(0, strArr.Length - 1); }
                return "";
            }
        }

        //检查物料名称是否在已经存在（除去自己）
        [NeedSyncProxy, WebMethod]
        public string ExistsFullName(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // When typeid is absent or null, "" is passed as the record to exclude from the
                // duplicate check.
                return BaseUtils.ExistsFullName(BaseTypeOfDeleteBaseInfo.Ptype, (obj.ContainsKey("typeid") && obj["typeid"] != null) ? (obj["typeid"].ToString()) : (""), obj["fullname"]);
            }
        }

        //获取物料编号是否存在（除去自己）
        [NeedSyncProxy, WebMethod]
        public string ExistsEntryCode(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BaseUtils.ExistsEntryCode(dbHelper, BaseTypeOfDeleteBaseInfo.Ptype, (obj.ContainsKey("typeid") && obj["typeid"] != null) ? (obj["typeid"].ToString()) : (""), obj["entrycode"]);
            }
        }

        /*系列批量添加物料Start*/
        [WebMethod]
        public bool AddCategory(HashObject obj)
        {
            // The batch add, the single add and Save all hand the whole client hash to
            // PtypePageHelper and return its result unchanged.
            return PtypePageHelper.AddCategory(obj);
        }

        //添加物料
        [WebMethod]
        public bool Add(HashObject obj)
        {
            return PtypePageHelper.Add(obj);
        }
        //获取物料代码是否存在（除去自己）
         [NeedSyncProxy, WebMethod]
        public string ExistsUserCode(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BaseUtils.ExistsUserCode(dbHelper, BaseTypeOfDeleteBaseInfo.Ptype, (obj.ContainsKey("typeid") && obj["typeid"] != null) ? (obj["typeid"].ToString()) : ("")
                    , obj["usercode"]);
            }
        }

        //添加或者保存物料信息
        [WebMethod]
        public bool Save(HashObject obj)
        {
            return PtypePageHelper.Save(obj);
        }
        #region 图片处理
        /// <summary>
        /// 删除本地添加的图片 临时ptypeId 和 数据库 和本地图片
        /// </summary>
        /// <param name="obj"></param>
        [WebMethod]
        public HashObject DelImg(HashObject obj)
        {
            HashObject result = new HashObject();
            result["re"] = 0;
            result["msg"] = "图片删除成功！";
            int n = 0;
            // A material not yet saved has an empty or "00000" id, so its pictures are addressed
            // by the client-supplied "random" value instead.
            if (obj["ptypeid"].ToString() == "" || obj["ptypeid"].ToString() == "00000")
            {
                obj["ptypeid"] = obj.GetValue<string>("random");
            }
            // "-11818" is the url of the placeholder row GetImgList adds when there are no
            // pictures. Only re and msg change here; the file and row steps below still run.
            if (obj["url"].ToString() == "-11818")
            {
                result["re"] = -1;
                result["msg"] = "无图片信息！";
            }
            result["ptypeid"] = obj["ptypeid"];
            //要删除的图片
            string FilePath = GetImgPath(obj["url"].ToString());
            if (FilePath != null && File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
            // The row is matched on both ptypeid and ImgURL. The returned re stays 0 whether or
            // not a row was removed.
            n = AppUtilsFunction.ExecuteNonQuerySQL("delete PType_Picture WHERE PTypeID='" + obj["ptypeid"].ToString().Replace("'", "''") + "' AND ImgURL='" + obj["url"].ToString().Replace("'", "''") + "'");
            return result;
        }
      

        /// <summary>
        /// 临时编辑状态 根据ptypeid 获取图片信息
        /// </summary>
        /// <param name="ptypeid"></param>
        [WebMethod, NeedSyncProxy]
        public DataTable GetImgList(string ptypeid)
        {
            // An empty id is replaced with a fixed value before the lookup.
            if (ptypeid == "")
            {
                ptypeid = "999999t";
            }

            // Each url points to GoodsImage.gspx with the ptypeid and orderid, and the stored
            // imgurl comes back as onlyurl, the value DelImg later receives.
            DataTable dt = AppUtilsFunction.ExecuteSQL(@"SELECT 'Base/GoodsImage.gspx?style=ptype&ptypeid='+PTypeID+'&orderid='+CAST(orderid AS VARCHAR(MAX))+'' as url,name,imgurl as onlyurl,orderid FROM dbo.PType_Picture WHERE PTypeID='" + (ptypeid ?? "").Replace("'", "''") + "'");
            if (dt.Rows.Count == 0)
            {
                // The placeholder fills url, name and onlyurl in column order and leaves orderid
                // empty; its onlyurl "-11818" is what DelImg recognises.
                dt.Rows.Add(new object[] { "images/notfound.png", "未添加图片", "-11818" });
            }
            return dt;
        }

        [WebMethod, NeedSyncProxy]
        public void DelTemp(string ptypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // All picture rows of the id are deleted first; then the folder named by the id is
                // removed with everything inside it.
                dbHelper.ExecuteNonQuerySQL("delete PType_Picture WHERE PTypeID='" + (ptypeid ?? "").Replace("'", "''") + "' ");
            }
            string BasePath = GetImgPath(ptypeid);
            if (BasePath != null && Directory.Exists(BasePath))
            {
                Directory.Delete(BasePath, true);
            }
        }

        /// <summary>
        /// Resolves a relative image path under the application's data\PTypeImg\ folder. It returns
        /// null when Path.GetFullPath throws on the input, and also when the result is the folder
        /// itself or lies outside it. For example, "..\x" resolves above the folder and "" resolves
        /// to the folder itself, so both give null and neither DelImg nor DelTemp removes anything
        /// for them.
        /// </summary>
        private static string GetImgPath(string relative)
        {
            string basePath = Path.GetFullPath(System.AppDomain.CurrentDomain.BaseDirectory + "data\\PTypeImg\\");
            string fullPath;
            try
            {
                fullPath = Path.GetFullPath(basePath + relative);
            }
            catch (Exception)
            {
                return null;
            }
            // The length check rejects the base folder itself; the prefix is compared ignoring
            // case.
            if (fullPath.Length <= basePath.Length || !fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return fullPath;
        }

        #endregion

    }
}
