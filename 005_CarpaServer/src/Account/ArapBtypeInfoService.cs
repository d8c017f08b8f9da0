/*
 * Fills nine labelled text lines (text1 to text9) in the page context describing one trading unit.
 * It reads typeid from the page parameters, loads that unit's base-info row and throws when no row
 * exists. It then formats the name, code, postcode, phones, contacts, credit limit, tax number,
 * bank account and remarks.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class ArapBtypeInfoService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            string typeid = PageParams.GetValue<string>("typeid", string.Empty);
            string tempSpace = "/";

            //根据往来单位编码查询此行记录，找不到则抛出异常信息
            DataRow dataRow = AccountUtils.GetBaseInfoRow("btype", typeid);
            if (dataRow == null)
            {
                throw new Exception("往来单位信息不存在！");
            }

            // Ids whose first five characters are 00001 get customer labels. Every other id,
            // including one shorter than five characters, gets supplier labels.
            if (AppUtils.Left(typeid, 5) == "00001")
            {
                Context["text1"] = "客户名称：" + dataRow["fullname"];
                Context["text2"] = "客户编号：" + dataRow["usercode"];
            }
            else
            {
                Context["text1"] = "供货商名：" + dataRow["fullname"];
                Context["text2"] = "供货商码：" + dataRow["usercode"];
            }
            Context["text3"] = "邮　　编：" + dataRow["PostCode"];
            Context["text4"] = "地址电话：" + dataRow["TelAndAddress"] + " " + dataRow["Tel1"] + " " + dataRow["Tel2"] + " " + dataRow["Tel3"];
            Context["text5"] = "联 系 人：" + dataRow["LinkMan1"] + "/" + dataRow["LinkMan2"];
            Context["text6"] = "信用额度：" + AppUtils.FormatNumberZero(dataRow["ARLimit"], 2);
            Context["text7"] = "税　　号：" + dataRow["TaxNumber"];
            // When both bank and account are blank, the slash separator is dropped so that text8
            // shows only its label instead of a lone slash.
            if (dataRow["bank"].ToString().Trim() == "" && dataRow["BankAndAcount"].ToString().Trim() == "")
                tempSpace = "";//空格占位置
            Context["text8"] = "银行账号：" + dataRow["Bank"] + tempSpace + dataRow["BankAndAcount"];
            Context["text9"] = "备　　注：" + dataRow["Comment"];
        }
    }
}
