/*
 * Exposes two web methods that exchange base data with an online shop service. UploadBaseInfo
 * reshapes the selected rows into TypeID, FullName and usercode records, uploads them, and turns
 * the service reply into a message. GetEshopLogistics downloads the shop's logistics companies and
 * adds each one not marked stopped as a btype record, restoring a deleted record instead of
 * inserting it again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


using CarpaServer.Base;

namespace CarpaServer.WebShop
{
    public class DztInitFormService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        [WebMethod, NeedSyncProxy]
        public string UploadBaseInfo(string basetype, IList lstSelectedData)
        {
            IHashObjectList datalist = new HashObjectList();
            foreach (object item in lstSelectedData)
            {
                IHashObject obj = item as HashObject;
                IHashObject param = new HashObject();
                // The comparison with ktype is case-sensitive. Any other basetype reads the
                // etypeid, efullname and eusercode keys, and missing keys become empty strings.
                param["TypeID"] = basetype.Equals("ktype")
                    ? obj.GetValue<string>("ktypeid", "") : obj.GetValue<string>("etypeid", "");
                param["FullName"] = basetype.Equals("ktype")
                    ? obj.GetValue<string>("kfullname", "") : obj.GetValue<string>("efullname", "");
                param["usercode"] = basetype.Equals("ktype")
                    ? obj.GetValue<string>("kusercode", "") : obj.GetValue<string>("eusercode", "");
                datalist.Add(param);
            }
            IHashObject ret = Eshop.ProductBaseinfoImport(basetype, datalist);
            // A null reply, or any code other than 0, is reported as failure; a missing code
            // counts as -1. The service's own msg is preferred as the message.
            if (ret == null) return "上传失败！";
            if (ret.GetValue<int>("code",-1)!=0) return ret.GetValue<string>("msg","上传失败！");
            return "上传成功！";
        }
        [WebMethod, NeedSyncProxy]
        public string GetEshopLogistics()
        {
            try
            {
                // Both app credentials must be set before the service is called; otherwise a
                // prompt is returned without any request.
                if (string.IsNullOrEmpty(CommonService.App.Appkey) || string.IsNullOrEmpty(CommonService.App.AppSecret)) return "请先注册店账通！";
                IHashObject lret = Eshop.EshopLogisticsGet();
                object[] logistics = lret.GetValue<object[]>("logistics");
                if (logistics == null) return "下载完成，没有物流公司！";
                System.Data.DataTable dtdata = CommonService.ObjectToDataTable(logistics);
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // The insert script seeds the parent id output parameter with 00001 and fills
                    // the other fields with fixed defaults. Only the name and user code come from
                    // the logistics row, and the outer id is used for both UserCode and NamePy.
                    string sqlstr = " DECLARE @p1 NVARCHAR(4000) SET @p1 = N'00001' ";
                    sqlstr += " EXEC FzInsertB @parid = @p1 OUTPUT, @FullName = @bname, ";
                    sqlstr += " @Name = @bname, @UserCode = @busercode, @NamePy = @busercode, @Address = N'', ";
                    sqlstr += " @Tel1 = N'', @Tel2 = N'', @NetAddress = N'', @Email = N'', @FaxNo = N'', ";
                    sqlstr += " @PostCode = N'', @Person = N'', @Bank = N'', @Account = N'', ";
                    sqlstr += " @BarterRate = 100, @BarterTerm = 0, @usertype = 1, @discount = 0, ";
                    sqlstr += " @CanChang = 1, @IniChang = 0, @TaxNo = N'', @ArUp = 0, @ApUp = 0, ";
                    sqlstr += " @Comment = N'', @PriceChoose = 0, @LimitBrow = 0, @MarketDiscount = 0, ";
                    sqlstr += " @CheckAndAccept = 0, @ifSubstitute = 0, @DiscountChoose = 0, ";
                    sqlstr += " @BuyPricetype = N'', @SalePriceid = N'', @discountid = N'', ";
                    sqlstr += " @MarketDiscountid = N'', @TaxRate = 0, @branchid = N'00001', @Stop = 0 ";
                    sqlstr += " SELECT @p1 ";
                    object obj;
                    for (int i = 0; i < dtdata.Rows.Count; i++)
                    {
                        // Only the exact lowercase string true skips a row.
                        if (dtdata.Rows[i]["isstop"].ToString() == "true") continue;
                        string outerid = dtdata.Rows[i]["outerid"].ToString();
                        string fullname = dtdata.Rows[i]["fullname"].ToString();
                        dbHelper.AddParameter("@busercode", outerid);
                        dbHelper.AddParameter("@bname", fullname);
                        // The lookup matches on both user code and name. No row means insert,
                        // deleted = 1 means restore, and any other value leaves the record
                        // untouched.
                        obj = dbHelper.ExecuteScalerSQL("select deleted from btype where usercode=@busercode and name=@bname");
                        if (obj == null || obj == DBNull.Value)
                        {
                            dbHelper.AddParameter("@busercode", outerid);
                            dbHelper.AddParameter("@bname", fullname);
                            dbHelper.ExecuteNonQuerySQL(sqlstr);//新增
                        }
                        else if(Convert.ToInt32(obj)==1)
                        {
                            dbHelper.AddParameter("@busercode", outerid);
                            dbHelper.AddParameter("@bname", fullname);
                            dbHelper.ExecuteNonQuerySQL("update btype set deleted=0 where usercode=@busercode and name=@bname");
                        }
                    }
                    return "下载成功！";
                }
            }
            catch (System.Exception ex)
            {
                // Every exception, from the download or the database, is returned as a failure
                // message rather than thrown.
                return "下载失败，" + ex.Message;
            }
        }
    }
}
