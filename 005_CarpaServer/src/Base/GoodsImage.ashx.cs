/*
 * Writes an image for the product id in the "ptypeid" query string. With style "ptype" it reads
 * from ptypegraph; any other style reads from oa_product. The bytes in the first column are sent
 * when a row with a non-empty type is found. Otherwise an embedded PNG is sent: for "LOGO", one of
 * two top-menu images chosen by AppUtils.IsTop, and for anything else a not-found image. The
 * response is ended after the write.
 */
using System;
using System.Linq;
using Galbenia.Web.Script;
using System.Drawing.Imaging;
using System.Data;
using System.IO;
using System.Reflection;

namespace CarpaServer.Base
{
    public class GoodsImage : BinaryContent
    {

        public override void Initialize()
        {
            base.Initialize();
            string ptypeid = Request.QueryString["ptypeid"];
            string style = Request.QueryString["style"];
            // A missing ptypeid becomes an empty string, so the SQL parameter is never null and
            // simply matches no row.
            string queryPtypeid = ptypeid == null ? "" : ptypeid;
            Response.ContentType = "image/jpeg,png";
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                DataRow dr = null;
                dbh.AddParameter("@ptypeid", queryPtypeid);
                // Any style other than "ptype", including a missing one, queries oa_product.
                if (style == "ptype")
                {
                    // The type column is the literal 'jpg' here, so any matching row passes the
                    // check below.
                    dr = dbh.ExecuteFirstRowSQL("select top 1 graph,ptypeid,'jpg' as type from ptypegraph where ptypeid=@ptypeid");
                }
                else
                {
                    dr = dbh.ExecuteFirstRowSQL("select top 1 ImageFile as pic,FileType as type from oa_product where ID=@ptypeid");
                }
                if (dr != null && dr["type"] != null && dr["type"].ToString() != "")
                {
                    // Column 0 is graph or pic, depending on which query ran, and it is cast
                    // directly to a byte array.
                    byte[] buffer = (byte[])dr[0];
                    Response.OutputStream.Write(buffer, 0, buffer.Length);
                }
                else
                {
                    byte[] buffer;
                    // The LOGO image is reached only when the database lookup found no usable row.
                    if (ptypeid == "LOGO")
                    {
                        Assembly current = Assembly.GetAssembly(typeof(GoodsImage));

                        string sfilename;

                        if (AppUtils.IsTop)
                            sfilename = "CarpaServer.images.TopMenu.01_Top.png";
                        else
                            sfilename = "CarpaServer.images.TopMenu.01_NoTop.png";

                        using (Stream stream = current.GetManifestResourceStream(sfilename))
                        {
                            // The whole resource is read into a buffer sized from the stream
                            // length with a single Read call.
                            int number = (int)stream.Length;
                            buffer = new byte[number];
                            stream.Read(buffer, 0, number);
                        }
                        Response.OutputStream.Write(buffer, 0, buffer.Length);
                    }
                    else
                    {
                        Assembly current = Assembly.GetAssembly(typeof(GoodsImage));
                        using (Stream stream = current.GetManifestResourceStream("CarpaServer.images.notfound.png"))
                        {
                            int number = (int)stream.Length;
                            buffer = new byte[number];
                            stream.Read(buffer, 0, number);
                        }
                        Response.OutputStream.Write(buffer, 0, buffer.Length);
                    }
                }
            }
            // The response is ended only after one of the three writes above.
            End();
        }

    }
}
