/*
 * Registers a product through EshopAppUtils and saves what it returns, and exposes that helper's
 * settings to the page. Initialize runs the helper's init, then copies its settings into the page
 * Context. PorductRegister forwards the request to the remote method and acts only on a zero
 * "code" reply. On that reply it writes five name/value rows into EshopBaseInfo in one batch built
 * by PackageSql, then adds two Btype records if they are absent. The reply hash goes back to the
 * caller whatever its code.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.ShopExchange
{
    [NeedLogin]
    public class ShopExchangeLoginService : PageService
    {
        public override void Initialize()
        {
            // Runs before the property reads below so the Context values are taken after the
            // helper's init.
            EshopAppUtils.EshopAppUtilsInit();
            Context["companyname"] = EshopAppUtils.CompanyName;
            Context["password"] = EshopAppUtils.PassWord;
            Context["registerurl"] = EshopAppUtils.RegisterUrl;
            Context["chargeurl"] = EshopAppUtils.ChargeUrl;
            Context["appkey"] = EshopAppUtils.AppKey;
            Context["setpwdurl"] = EshopAppUtils.SetPwdUrl;
            // The base call comes after the six Context entries are set.
            base.Initialize();
        }

        [WebMethod]
        public IHashObject PorductRegister(HashObject parashash)
        {
            // The caller's hash is passed through unchanged; only the reply decides whether
            // anything is stored locally.
            HashObject returnhash = EshopAppUtils.EshopMethodAPI(parashash, EshopAppUtils.MethodName.ProductRegister);
            // Only code 0 causes a local write; any other code skips the database and the reply is
            // returned as is.
            if (returnhash.GetValue<int>("code") == 0)
            {
                using(DbHelper dbHelper=AppUtils.CreateDbHelper())
                {
                    // All five upserts go into one SQL text on one DbHelper, so their parameters
                    // pile up on that helper and run together in one call.
                    System.Text.StringBuilder sql = new System.Text.StringBuilder();
                    sql.AppendLine(PackageSql(dbHelper, "CompanyName", parashash.GetValue<string>("companyname")));
                    sql.AppendLine(PackageSql(dbHelper, "PassWord", parashash.GetValue<string>("password")));
                    // AppKey and AppSecret come from the remote reply, while CompanyName and
                    // PassWord come from the request.
                    sql.AppendLine(PackageSql(dbHelper, "AppKey", returnhash.GetValue<string>("appkey")));
                    sql.AppendLine(PackageSql(dbHelper, "AppSecret", returnhash.GetValue<string>("appsecret")));
                    // Post-increment stores the value before the bump: if LoginFactor is 5, "5" is
                    // saved and the property then holds 6.
                    sql.AppendLine(PackageSql(dbHelper, "LoginFactor", (EshopAppUtils.LoginFactor++).ToString()));
                    dbHelper.ExecuteNonQuerySQL(sql.ToString());
                    int k=EshopAppUtils.LoginFactor;
                    // Each block inserts its Btype row by calling Gp_InsertB only when no row with
                    // that FullName exists. Running registration again therefore adds no second
                    // row.
                    dbHelper.ExecuteNonQuerySQL(@"IF NOT EXISTS(SELECT TOP 1 1 FROM Btype WHERE FullName='店帐通客户')
                       BEGIN
                            EXEC Gp_InsertB @Parid='00001',@DbName='Btype',@UserCode='dztkh',@FullName='店帐通客户',@Name='',@Area='',@TelAndAddress='',@PostCode='',@Person='',@TaxNumber='',@bankandacount='',@Artotal00=0,@Aptotal00=0,@Comment='',@Client=1,@ARLimit=null,@ARLimitTime=9999,@PaymentLTime=9999,@Tel1='',@Tel2='',@Tel3='',@WWW='',@Email='',@Fax='',@Bank='',@BankName='',@LinkMan1='',@LinkSex1=1,@LinkBirthDay1='1980-01-01 00:00:00',@LinkJob1='',@LinkCall1='',@LinkTel1='',@LinkMobile1='',@LinkEMail1='',@LinkPost1='',@LinkAddress1='',@LinkComment1='',@LinkMan2='',@LinkSex2=1,@LinkBirthDay2='1980-01-01 00:00:00',@LinkJob2='',@LinkCall2='',@LinkTel2='',@LinkMobile2='',@LinkEMail2='',@LinkPost2='',@LinkAddress2='',@LinkComment2='',@CreateDate='2011-10-09 00:00:00',@SaleZeKou=NULL,@BuyZeKou=NULL,@PyCode='hyklskh',@Price='0',@AreaTypeID='',@etypeid='',@buyprice=0,@ifStype=1,@consignee='',@consigneetel='',@consigneeaddress='',@valeditprice=0,@denominatedid='',@backlimitday='',@backpercent=''
                       END
                    IF NOT EXISTS(SELECT TOP 1 1 FROM Btype WHERE FullName='店帐通物流')
                       BEGIN
                          EXEC Gp_InsertB @Parid='00002',@DbName='Btype',@UserCode='dztwl',@FullName='店帐通物流',@Name='',@Area='',@TelAndAddress='',@PostCode='',@Person='',@TaxNumber='',@bankandacount='',@Artotal00=0,@Aptotal00=0,@Comment='',@Client=1,@ARLimit=null,@ARLimitTime=9999,@PaymentLTime=9999,@Tel1='',@Tel2='',@Tel3='',@WWW='',@Email='',@Fax='',@Bank='',@BankName='',@LinkMan1='',@LinkSex1=1,@LinkBirthDay1='1980-01-01 00:00:00',@LinkJob1='',@LinkCall1='',@LinkTel1='',@LinkMobile1='',@LinkEMail1='',@LinkPost1='',@LinkAddress1='',@LinkComment1='',@LinkMan2='',@LinkSex2=1,@LinkBirthDay2='1980-01-01 00:00:00',@LinkJob2='',@LinkCall2='',@LinkTel2='',@LinkMobile2='',@LinkEMail2='',@LinkPost2='',@LinkAddress2='',@LinkComment2='',@CreateDate='2011-10-09 00:00:00',@SaleZeKou=NULL,@BuyZeKou=NULL,@PyCode='hyklskh',@Price='0',@AreaTypeID='',@etypeid='',@buyprice=0,@ifStype=1,@consignee='',@consigneetel='',@consigneeaddress='',@valeditprice=0,@denominatedid='',@backlimitday='',@backpercent=''
                       END");
                }
            }
            return returnhash;
        }

        /// <summary>
        /// Builds one upsert for a row of EshopBaseInfo keyed by Field, binding the name and the
        /// value as parameters on the given helper.
        /// </summary>
        private string PackageSql(DbHelper dbHelper, string ParaName, string ParaValue)
        {
            // An empty name yields an empty string, so the caller appends a blank line and binds
            // no parameters.
            if (ParaName == string.Empty) return string.Empty;
            // Parameter names are built from the field name, e.g. "AppKey" gives @fAppKey and
            // @vAppKey, so the different fields in one batch get distinct parameters.
            string fieldParam = "@f" + ParaName;
            string valueParam = "@v" + ParaName;
            dbHelper.AddParameter(fieldParam, ParaName);
            // A null value is stored as an empty string.
            dbHelper.AddParameter(valueParam, ParaValue ?? string.Empty);
            string sql = @"IF EXISTS (SELECT * FROM EshopBaseInfo WHERE Field=" + fieldParam + @")
	                        UPDATE EshopBaseInfo SET Value=" + valueParam + @" WHERE Field=" + fieldParam + @"
                         ELSE
	                        INSERT INTO EshopBaseInfo ( Field, Value)VALUES(" + fieldParam + "," + valueParam + ")";
            return sql;
        }
    }
}
