/*
 * Looks up a member card by card code. GetVipDetail reads basic card fields. QueryVipCard reads a
 * wider joined record, limited to cards with IsCz=1, plus the MinCanUseCent setting. Both match
 * the code exactly or, with the VipCardBlurSearch setting on, by substring. Both return a hash
 * that holds only msg when no card or several cards match, the card row plus msg when the card's
 * deleted status is 1, 2 or 3 or it has expired, and the card row with no msg when none of these
 * applies.
 */
namespace CarpaServer.Nvip
{
    using Galbenia.Web.Script;
    using System;
    using System.Text;

    public class VipCardHelp
    {
        public VipCardHelp()
        {
        }

        public IHashObject GetVipDetail(string vipCardNo, DateTime billdate)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                StringBuilder builder = new StringBuilder();
                // TOP 2 is enough to tell a single match from several, since the fuzzy branch only
                // checks for more than one row.
                builder.Append(" select top 2 a.vipcardid,a.vipcardcode,a.ratypeid,a.bname,a.canwashtimes,a.iswashtimes,a.iscz,a.czyemoney as vipczmoney,a.czyemoney as vipczhmoney,");
                builder.Append(" case a.deleted when 0 then '启用' when 2 then '停用' when 3 then '挂失' else '' end as state,a.deleted,a.enddate");
                builder.Append(" FROM  nVipCardSign A ");
                if (UserConfig.VipCardBlurSearch)
                {
                    // The bound code is wrapped in wildcards in SQL, so "123" also matches
                    // "A1234".
                    builder.Append("  WHERE a.VipCardCode LIKE '%' + @cardno + '%'");
                }
                else
                {
                    builder.Append("  WHERE a.VipCardCode = @cardno");
                }
                helper.AddParameter("cardno", vipCardNo);
                IHashObjectList list = helper.Select(builder.ToString());
                if (list.Count == 0)
                {
                    HashObject obj2 = new HashObject();
                    obj2["msg"] = "无效会员卡卡号";
                    return obj2;
                }
                // Several matches are reported only under fuzzy search. With exact search, the
                // first row is used as it is.
                if (UserConfig.VipCardBlurSearch && (list.Count > 1))
                {
                    HashObject obj3 = new HashObject();
                    obj3["msg"] = "模糊查找";
                    return obj3;
                }
                IHashObject obj4 = list[0];
                // The deleted status is checked as 1, then 2, then 3; a row with any other value
                // goes on to the end-date check.
                if (obj4["deleted"].ToString() == "1")
                {
                    obj4["msg"] = "该会员卡已被删除！";
                    return obj4;
                }
                if (obj4["deleted"].ToString() == "2")
                {
                    obj4["msg"] = "该会员卡已被停用！";
                    return obj4;
                }
                if (obj4["deleted"].ToString() == "3")
                {
                    obj4["msg"] = "该会员卡已被挂失！";
                    return obj4;
                }
                // Only an end date strictly earlier than billdate counts as expired, so a card
                // ending on the bill date still passes.
                if (DateTime.Parse(obj4["enddate"].ToString()) < billdate)
                {
                    obj4["msg"] = "会员卡已过有效期！";
                    return obj4;
                }
                return obj4;
            }
        }

        public IHashObject QueryVipCard(string vipCardNo, string billDate)
        {
            IHashObject obj2;
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                string str;
                // The LEFT JOINs keep the card row even when a related card set, btype, employee,
                // stype, department or account row is missing; those columns then come back as
                // nulls.
                string str2 = "SELECT  a.*,\r\n                                c.PlateNumber,\r\n                                b.DisCountType,\r\n                                d.FullName AS bfullname,\r\n                                d.salezekou as salezekou,\r\n                                d.buyzekou as buyzekou,\r\n                                d.price as price,\r\n                                d.arlimittime as arlimittime,\r\n                                d.paymentltime as paymentltime,\r\n                                b.RepairItemsDiscount,\r\n                                c.ChargingStandardsID,\r\n                                q.FullName AS chargingstandardsname,\r\n                                q.ManHourRate as ri_pricerate,\r\n                                case a.deleted \r\n                                when 0 then '启用' \r\n                                when 2 then '停用' \r\n                                when 3 then '挂失' else '' \r\n                                end as state,\r\n                                a.deleted,\r\n                                a.czyemoney as VipCzMoney,\r\n                                e.typeid as etypeid,\r\n                                e.fullname as efullname,\r\n                                s.typeid as stypeid,\r\n                                s.fullname as sfullname,\r\n                                de.typeid as dtypeid,\r\n                                de.fullname as dfullname ,\r\n                                aa.TypeId AS atypeid1,\r\n                                aa.FullName AS atypeid1name\r\n                                FROM nVipCardSign a\r\n                                LEFT JOIN NVipCardSet b ON a.vipCardTypeId = b.vipCardTypeId\r\n                                LEFT JOIN dbo.QP_RepairAutoInfo c ON a.RATypeID=c.TypeID\r\n                                LEFT JOIN dbo.btype d ON a.BTypeID=d.typeId\r\n                                LEFT JOIN QP_ChargingStandards q ON c.ChargingStandardsID=q.ID\r\n                                LEFT JOIN Employee E ON E.typeID=d.etypeid\r\n                                LEFT JOIN Stype S ON S.typeid=e.stypeid\r\n                                LEFT JOIN Department de ON de.Typeid=e.dtypeid\r\n\t\t\t                    LEFT JOIN BillAtype ba ON ba.StypeId = S.TypeId AND ba.BillTypeId = '181'\r\n\t\t\t                    LEFT JOIN Ac_Account aa ON aa.TypeId = ba.AtypeId AND aa.StypeId = S.TypeId ";
                string str3 = string.Empty;
                if (UserConfig.VipCardBlurSearch)
                {
                    // IsCz=1 is required in both branches, so a card without it is reported as an
                    // invalid card number.
                    str3 = "  WHERE a.VipCardCode LIKE '%' + @cardno + '%' AND a.IsCz=1";
                }
                else
                {
                    str3 = "  WHERE a.VipCardCode = @cardno AND a.IsCz=1";
                }
                string strSql = str2 + str3;
                helper.AddParameter("cardno", vipCardNo);
                IHashObjectList list = helper.Select(strSql);
                if (list.Count == 0)
                {
                    HashObject obj3 = new HashObject();
                    obj3["msg"] = "无效会员卡卡号";
                    return obj3;
                }
                // The multiple-match reply also carries mincanusecent, so the caller gets that
                // setting even without a card.
                if (UserConfig.VipCardBlurSearch && (list.Count > 1))
                {
                    HashObject obj4 = new HashObject();
                    obj4["msg"] = "模糊查找";
                    str = "select value from userconfig where configname='MinCanUseCent'";
                    IHashObjectList list2 = helper.Select(str);
                    if (list2.Count > 0)
                    {
                        // The setting's value is read as a decimal; if no such row exists, 0 is
                        // used instead.
                        obj4["mincanusecent"] = list2[0].GetValue<decimal>("value");
                    }
                    else
                    {
                        obj4["mincanusecent"] = 0;
                    }
                    return obj4;
                }
                IHashObject obj5 = list[0];
                if (obj5["deleted"].ToString() == "1")
                {
                    obj5["msg"] = "该会员卡已被删除！";
                    return obj5;
                }
                if (obj5["deleted"].ToString() == "2")
                {
                    obj5["msg"] = "该会员卡已被停用！";
                    return obj5;
                }
                if (obj5["deleted"].ToString() == "3")
                {
                    obj5["msg"] = "该会员卡已被挂失！";
                    return obj5;
                }
                // An exact re-query by the matched code returns no row when the end date is before
                // billDate, which is then reported as expired.
                str2 = "SELECT a.*,b.DisCountType FROM nVipCardSign a LEFT JOIN NVipCardSet b ON a.vipCardTypeId = b.vipCardTypeId  WHERE a.VipCardCode =@vipcardno AND a.EndDate >= @billdate ";
                // Binds the matched row's own code, so a single fuzzy match is re-checked by its
                // exact code.
                helper.AddParameter("vipcardno", obj5["vipcardcode"]);
                helper.AddParameter("billdate", billDate);
                IHashObjectList list3 = helper.Select(str2);
                if (list3.Count == 0)
                {
                    obj5["msg"] = "会员卡已过有效期！";
                    return obj5;
                }
                // Reads the same MinCanUseCent setting as the multiple-match branch, with 0 when
                // the row is missing, and attaches it to the usable card row.
                str = "select value from userconfig where configname='MinCanUseCent'";
                IHashObjectList list4 = helper.Select(str);
                if (list4.Count > 0)
                {
                    obj5["mincanusecent"] = list4[0].GetValue<decimal>("value");
                }
                else
                {
                    obj5["mincanusecent"] = 0;
                }
                obj2 = obj5;
            }
            return obj2;
        }
    }
}
