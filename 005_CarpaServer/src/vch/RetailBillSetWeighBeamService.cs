/*
 * Reads and saves the electronic scale barcode setting kept in WeighBeamConfig. Initialize loads
 * the first row into the page context, or null when the table is empty. SaveConfig updates the
 * existing rows or inserts one, taking the six values from lower-case keys of the posted hash, and
 * returns the number of affected rows.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class RetailBillSetWeighBeamService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                //获取电子秤设置源
                IHashObject WeighBeamSource = GetWeighBeamSource(dbHelper);
                Context["WeighBeamSource"] = WeighBeamSource;
            }
        }

        [WebMethod]
        public int SaveConfig(HashObject weighBeam)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int ret = 0;

                //如果数据存在则更新，否则新增
                object obj = dbHelper.ExecuteScalerSQL("select Count(*) from WeighBeamConfig");
                // The row count decides between update and insert. The UPDATE has no WHERE clause,
                // so it writes the same values to every existing row.
                if (int.Parse(obj.ToString()) > 0)
                {
                    string sql = "UPDATE WeighBeamConfig SET RecogniseAmount = @RecogniseAmount,RecogniseCode = @RecogniseCode ,CodingAmount = @CodingAmount,PriceAmount = @PriceAmount,WeightAmount = @WeightAmount,XiaoYanAmount=@XiaoYanAmount";
                    dbHelper.AddParameter("@RecogniseAmount", weighBeam["recogniseamount"]);
                    dbHelper.AddParameter("@RecogniseCode", weighBeam["recognisecode"]);
                    dbHelper.AddParameter("@CodingAmount", weighBeam["codingamount"]);
                    dbHelper.AddParameter("@PriceAmount", weighBeam["priceamount"]);
                    dbHelper.AddParameter("@WeightAmount", weighBeam["weightamount"]);
                    dbHelper.AddParameter("@XiaoYanAmount", weighBeam["xiaoyanamount"]);
                    ret = dbHelper.ExecuteNonQuerySQL(sql);
                }
                else
                {
                    string sql = "INSERT INTO WeighBeamConfig (RecogniseAmount,RecogniseCode,CodingAmount,PriceAmount,WeightAmount,XiaoYanAmount) values (@RecogniseAmount,@RecogniseCode,@CodingAmount,@PriceAmount,@WeightAmount,@XiaoYanAmount)";
                    dbHelper.AddParameter("@RecogniseAmount", weighBeam["recogniseamount"]);
                    dbHelper.AddParameter("@RecogniseCode", weighBeam["recognisecode"]);
                    dbHelper.AddParameter("@CodingAmount", weighBeam["codingamount"]);
                    dbHelper.AddParameter("@PriceAmount", weighBeam["priceamount"]);
                    dbHelper.AddParameter("@WeightAmount", weighBeam["weightamount"]);
                    dbHelper.AddParameter("@XiaoYanAmount", weighBeam["xiaoyanamount"]);
                    ret = dbHelper.ExecuteNonQuerySQL(sql);
                }

                return ret;
            }
        }

        public IHashObject GetWeighBeamSource(DbHelper dbHelper)
        {
            string sql = "SELECT RecogniseAmount,RecogniseCode,CodingAmount,PriceAmount,WeightAmount,XiaoYanAmount FROM WeighBeamConfig";

            //处理条码数值
            IHashObjectList weighBeamSource = dbHelper.Select(sql);
            // An empty table returns null, so the page receives no setting at all rather than an
            // empty one.
            if (weighBeamSource.Count == 0)
                return null;
            else
            {
                // If recognisecode does not parse as a whole number, its value is replaced by
                // DBNull, so the page sees either a numeric code or none. The parsed number itself
                // is thrown away.
                try
                {
                    int code = Convert.ToInt32(weighBeamSource[0]["recognisecode"].ToString());
                }
                catch
                {
                    weighBeamSource[0]["recognisecode"] = DBNull.Value;
                }

                // Only the first row is returned, even if the table holds more.
                return weighBeamSource[0];
            }
        }
    }
}
