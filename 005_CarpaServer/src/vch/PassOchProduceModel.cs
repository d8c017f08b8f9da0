/*
 * Checks and saves production templates. Each template is one ProduceModelIndex header naming a
 * product, plus ProduceModel rows that list product IDs with quantities. CheckBillIndex and
 * CheckDetails check the shared bill object through dbHelper. Save writes the header, after first
 * deleting any earlier rows for an existing ID, and then calls BillDetailSave to insert the lines.
 * A billnumberid of -1 marks a new template; Save replaces it with a newly allocated ID before any
 * detail row is written.
 */
using System;
using CarpaServer.AC;

using Galbenia.Web.Script;


namespace CarpaServer.Vch
{    
    public class PassOchProduceModel : PassVch
    {
        /// <summary>
        /// Name uniqueness: for a new template (-1), any row with the same name is a clash. For an
        /// existing template its own ID is excluded, so saving it again under an unchanged name
        /// does not clash with itself.
        /// </summary>
        protected override void CheckBillIndex()
        {
            string sql = string.Empty;
            if (bill.billnumberid == -1)
            {
                sql = "SELECT TOP 1 1 FROM ProduceModelIndex WHERE ProduceModelName=@ProduceModelName";
                dbHelper.AddParameter("ProduceModelName",bill.produceModelName);                
            }
            else
            {
                sql = "SELECT TOP 1 1 FROM ProduceModelIndex WHERE ProduceModelName=@ProduceModelName AND ProduceModelID <> @ProduceModelID";
                dbHelper.AddParameter("ProduceModelName",bill.produceModelName);
                dbHelper.AddParameter("@ProduceModelID", bill.billnumberid);
            }

            IHashObject t = dbHelper.SelectFirstRow(sql);
            VchUtils.CheckError(t != null, "已存在另外一个相同名称的模板！");

            // The generated product must be a leaf (SonNum=0) that is not deleted; otherwise the
            // check fails, and the message shows the bill's product full name.
            sql = "SELECT TOP 1 1 FROM PType WHERE SonNum=0 AND Deleted=0 AND TypeID=@ptypeid";
            dbHelper.AddParameter("@ptypeid", bill.pTypeId);
            t = dbHelper.SelectFirstRow(sql);
            VchUtils.CheckError(t == null, "生成商品[{0}]不是一个有效的库存商品，请确认后重试！", bill.pFullName);
        }

        /// <summary>
        /// Inserts one ProduceModel row per detail, keyed by bill.billnumberid, which Save has
        /// already set. A failure on any row goes to CheckError with the shared message.
        /// </summary>
        protected override void BillDetailSave()
        {
            foreach (Detail ds in bill.Details)
            {
                try
                {
                    string sql = "INSERT INTO ProduceModel(ProduceModelID,PTypeID,Qty) VALUES(@ProduceModelID,@PTypeID,@Qty)";
                    //---增加参数---//
                    dbHelper.AddParameter("@ProduceModelID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", ds.typeid);
                    dbHelper.AddParameter("@Qty", ds.qty);
                    //---增加参数---//
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
                catch (Exception e)
                {
                    VchUtils.CheckError(true, e, "创建模板明细失败，请确认后重试！");
                }
            }
        }
      
        protected override void Save()
        {
            try
            {
                string sql = string.Empty;
                //---增加参数---//

                if (bill.billnumberid != -1)
                {
                    // Editing an existing template deletes both the header and the lines, then
                    // writes them again under the same ID instead of updating in place.
                    sql = "DELETE FROM ProduceModelIndex WHERE ProduceModelID=@ProduceModelID";
                    dbHelper.AddParameter("@ProduceModelID", bill.billnumberid);
                    dbHelper.ExecuteNonQuerySQL(sql);

                    sql = "DELETE FROM ProduceModel where ProduceModelID=@ProduceModelID";
                    dbHelper.AddParameter("@ProduceModelID", bill.billnumberid);
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
                else
                {
                    // New template: the ID is MAX+1 over existing headers, so a highest ID of 7
                    // gives 8. On an empty table ISNULL yields 0, so the first ID is 1.
                    sql = "SELECT ISNULL(MAX(ProduceModelID),0) AS ID FROM ProduceModelIndex";
                    IHashObject ho = dbHelper.SelectFirstRow(sql);
                    bill.billnumberid = (int)ho["id"] + 1;
                }

                sql = "INSERT INTO ProduceModelIndex(ProduceModelID,ProduceModelName,PTypeID,Comment) VALUES(@ProduceModelID,@ProduceModelName,@PTypeID,@Comment)";

                dbHelper.AddParameter("@ProduceModelID", bill.billnumberid);
                dbHelper.AddParameter("@ProduceModelName", bill.produceModelName);
                dbHelper.AddParameter("@PTypeID", bill.pTypeId);
                dbHelper.AddParameter("@Comment", bill.comment);

                //---增加参数---//
                dbHelper.ExecuteNonQuerySQL(sql);
            }
            catch (Exception e)
            {
                VchUtils.CheckError(true, e, "创建模板索引失败，请确认后重试！");
            }

            // Runs after the header block so the detail rows carry the ID fixed above.
            BillDetailSave();
        }

        /// <summary>
        /// Left empty with no base call, so saving a template runs no auditing step.
        /// </summary>
        protected override void Auditing()
        {   
        }

        /// <summary>
        /// After the base checks, each detail line's product is checked through
        /// utils.CheckDetailsPType.
        /// </summary>
        protected override void CheckDetails()
        {
            base.CheckDetails();

            //检查表身
            for (var i = 0; i < bill.Details.Count; i++)
            {
                Detail ds = bill.Details[i];
                utils.CheckDetailsPType(ds);
            }
        }
    }
}
