/*
 * Serves an image stored in the master database as a binary response. It first makes sure the
 * LoginGraph table exists, then reads the Graph column and writes the first row's bytes to the
 * output stream. Any exception is swallowed, so the response is ended either way.
 */
namespace CarpaServer
{
    using Galbenia.Web.Script;
    using System;
    using System.Data;

    public class ResponseImg:BinaryContent
    {

        public override void Initialize()
        {
            base.Initialize();

            this.Response.ContentType = "image/jpeg,png";
            using (DbHelper dbHelper = AppUtils.CreateMasterDbHelper())
            {
                try
                {
                   

                    string sql = "IF NOT EXISTS ( SELECT 1 FROM master.dbo.sysobjects ";
                    sql += "          WHERE id = OBJECT_ID(N'[master].[dbo].[LoginGraph]') ) ";
                    sql += "      CREATE TABLE [master].[dbo].[LoginGraph]( ";
                    sql += "      [GraphCat] [varchar](50) NOT NULL, ";
                    sql += "      [Graph] [image]  NULL) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] ";
                    sql += " ELSE SELECT Graph FROM master.dbo.logingraph  GO ";

                    // The batch creates the table when it is absent and otherwise selects Graph.
                    // Column 0 of the first row is cast straight to a byte array.
                    DataRow row = dbHelper.ExecuteFirstRowSQL(sql);
                    byte[] zipPacket = (byte[])row[0];
                    this.Response.OutputStream.Write(zipPacket, 0, zipPacket.Length);

                }
                catch (Exception)
                {

                }
            }

            End();
        }
    }
}
