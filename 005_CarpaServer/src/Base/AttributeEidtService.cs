/*
 * Backs the page for adding or editing an attribute record stored under table name AV. Initialize
 * loads the assist types and a record from BaseUtils, which may be an existing record, a copy
 * source or a new one. It then overwrites the record's type and identity fields from the page
 * parameters. The web methods check barcode uniqueness, save through ColorSizePageHelper, and
 * report whether an attribute is already used by unique-coded products whose barcode plan has the
 * item number tied to the attribute's type.
 */
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.Web.Ajax;

namespace CarpaServer.Base
{
    public class AttributeEidtService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            
            Context["AssistTypes"] = AppUtils.GetAssistType();
            string parid = PageParams.GetValue<string>("parid", "00000");
            IHashObject obj = new HashObject();

            string typeid = PageParams.GetValue<string>("typeid", "");
            string copyTypeid = PageParams.GetValue<string>("copyTypeid", "");
            obj = BaseUtils.GetBaseHashObject("AV", typeid, copyTypeid);
            // A nonzero AssistTypeid page parameter wins; otherwise the loaded record's typeid is
            // used, with 0 as the fallback. This has to run before typeid is overwritten below, or
            // it would read the page's typeid instead.
            obj["AssistTypeid"] = PageParams.GetValue<int>("AssistTypeid") != 0 ? PageParams.GetValue<int>("AssistTypeid") : obj.GetValue<int>("typeid", 0);


            obj["typeid"] = typeid;
            obj["parid"] = parid;
            obj["operaterid"] = AppUtils.UserInfo.UserID;
            obj["tablename"] = "AV";
            
            Context["obj"] = obj;
            // A new record (empty typeid) can always be saved, but editing an existing one needs
            // the FZSX_XG permission.
            Context["btnOkEnabled"] = typeid == "" || UserLimit.FZSX_XG;
        }
        #region  验证条形码唯一性
        /// <summary>
        /// 验证条形码唯一性
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [Galbenia.Web.Ajax.WebMethod, NeedSyncProxy]
        public IHashObject ExistsUserCode(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The dbname and barcode keys must both be present in obj. The uniqueness check
                // runs against the barcode field of the table that dbname names.
                return BaseUtils.ExistsUserCode(dbHelper, obj["dbname"].ToString(), "barcode", obj["barcode"].ToString(), 0);
            }
        }
        #endregion
        [Galbenia.Web.Ajax.WebMethod]
        public int Save(HashObject obj)
        {
            return ColorSizePageHelper.SaveAttribute(obj);
        }

        /// <summary>
        /// 判断属性是否为唯一码
        /// </summary>
        /// <param name="attributeID"></param>
        [WebMethod, NeedSyncProxy]
        public bool HaveUniquecode(string attributeID)
        {
            // Looks up the attribute's assist type and turns it into a barcode item number. It
            // then counts products that have unique codes, carry this attribute, and use a barcode
            // plan (PlanId equal to FormatID) containing that item. Any count above zero returns
            // true.
            int num = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string item = "00";
                string sql = "SELECT TypeID FROM dbo.AssistAttribute WHERE AttributeId = @AttributeId";
                dbHelper.AddParameter("@AttributeId", attributeID);
                int typeID = dbHelper.ExecuteIntSQL(sql);

                // A type outside 1 to 8 gives item 00, so only plans with an ItemNo of 00 can then
                // match.
                item = this.GetItemNo(typeID);
                dbHelper.AddParameter("@AttributeId", attributeID);
                num = dbHelper.ExecuteIntSQL(string.Format(@"SELECT count(1) num
                                                    FROM dbo.BarCodeItem bci,dbo.Ptype p
                                                    WHERE bci.PlanId = CAST(p.FormatID AS INT)
                                                    AND bci.ItemNo = '{0}'
                                                    AND EXISTS(
                                                    SELECT 1 FROM (
                                                    SELECT a.PtypeID FROM dbo.PtypeUniqueCode a 
                                                    WHERE EXISTS(SELECT 1 FROM dbo.PtypeAttribute b 
			                                                        WHERE a.PtypeID = b.PtypeId 
			                                                        AND b.AttributeID = @AttributeId)
			                                                        ) k WHERE k.PtypeID = p.TypeID
                                                    ) ",
                                            item));
            }
            return num > 0;
        }

        /// <summary>
        /// Maps assist types 1 to 8 onto item numbers 04 to 11, which is the type plus three as two
        /// digits. For example, type 5 gives 08, and any other type gives 00.
        /// </summary>
        private string GetItemNo(int typeID)
        {
            string item = "00";
            switch (typeID)
            {
                case 1:
                    item = "04";
                    break;
                case 2:
                    item = "05";
                    break;
                case 3:
                    item = "06";
                    break;
                case 4:
                    item = "07";
                    break;
                case 5:
                    item = "08";
                    break;
                case 6:
                    item = "09";
                    break;
                case 7:
                    item = "10";
                    break;
                case 8:
                    item = "11";
                    break;
                default:
                    item = "00";
                    break;
            }
            return item;
        }
    }
}
