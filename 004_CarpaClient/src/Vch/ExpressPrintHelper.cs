/*
 * Sends express waybill rows to a print component hosted in the web page. The first call injects
 * an object element and a small script that defines Print, PrintSet and doLoadData. Each print
 * method then builds one JSON document from the rows and any custom columns and passes it to the
 * component through doLoadData. It then calls Print to print, or PrintSet to open the template
 * designer, for the named model. All exchange with the page goes through the
 * System.Windows.Browser bridge.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Vch.Proxy;
using Carpa.Net;
using System.Collections;
using Carpa.Collections;

using System.Windows.Browser;

namespace CarpaClient.Vch
{
    public class ExpressPrintHelper
    {
        /// <summary>
        /// Each element is added only when no element with its id exists, so repeated print calls
        /// reuse the same object and script.
        /// </summary>
        public void InitPrintHtmlScript()
        {
            HtmlElement el = HtmlPage.Document.GetElementById("EShopPrint");
            HtmlElement elScript = HtmlPage.Document.GetElementById("eShopScript");
            if (el == null)
            {
                el = HtmlPage.Document.CreateElement("object");
                el.SetAttribute("id", "EShopPrint");
                // The classid attribute tells the browser which installed component to host, and
                // the injected script reaches that component through the id EShopPrint.
                el.SetAttribute("classid", "clsid:5D6C4044-A4FE-45DF-9229-AB7E9C01BD3E");
                HtmlPage.Document.Body.AppendChild(el);
            }
            if (elScript == null)
            {
                HtmlElement scrElement = HtmlPage.Document.CreateElement("script");
                scrElement.SetAttribute("type", "text/javascript");
                scrElement.SetAttribute("id", "eShopScript");
                // The script defines three globals. Print prints with a named model. PrintSet
                // reads printer names, clears DataFields and DisplayFields and opens the designer
                // for the model. doLoadData hands a JSON string to the component.
                string script = @"                            
                             function Print(modelname)
	                         {
	                             var isPrinted = false;
	                             var isPrinted = EShopPrint.Print(modelname);
                                 return isPrinted;
	                         }

                            function PrintSet(modelname)
                            { 
                                var isPrinted = false;
                                var str = EShopPrint.GetPrinterNames();
                                EShopPrint.DataFields = '';
                                EShopPrint.DisplayFields = '';
                                isPrinted = EShopPrint.DesignReport(modelname);
                                return isPrinted;
                            }

                            function doLoadData(pdata)  
                            {
                               EShopPrint.LoadDataFromJson(pdata);
                            }
                                               
                            ";
                // The script runs once it is appended, which places Print, PrintSet and doLoadData
                // on window for the GetProperty lookups that follow.
                scrElement.SetProperty("text", script);
                HtmlPage.Document.Body.AppendChild(scrElement);
            }

        }
        internal void ExpressPrint(System.Collections.IList dataList, string ModelName)
        {
            // Initialization must come first, because the window functions looked up below are
            // defined only by the injected script.
            InitPrintHtmlScript();

            WriteDataToCdsFile(dataList);
            ScriptObject so = HtmlPage.Window.GetProperty("Print") as ScriptObject;
            // The model name selects the print template; the script's return value is not read.
            so.InvokeSelf(ModelName);
        }

        /// <summary>
        /// Follows the same sequence as ExpressPrint but calls PrintSet, which opens the designer
        /// for the model instead of printing. The overloads differ only in whether custom columns
        /// are passed.
        /// </summary>
        internal void ExpressPrintSet(System.Collections.IList dataList, System.Collections.IList customList, string ModelName)
        {
            InitPrintHtmlScript();

            WriteDataToCdsFile(dataList, customList);
            ScriptObject so = HtmlPage.Window.GetProperty("PrintSet") as ScriptObject;
            so.InvokeSelf(ModelName);
        }

        internal void ExpressPrint(System.Collections.IList dataList, System.Collections.IList customList, string ModelName)
        {
            InitPrintHtmlScript();

            WriteDataToCdsFile(dataList, customList);
            ScriptObject so = HtmlPage.Window.GetProperty("Print") as ScriptObject;
            so.InvokeSelf(ModelName);
        }

        internal void ExpressPrintSet(System.Collections.IList dataList, string ModelName)
        {
            InitPrintHtmlScript();

            WriteDataToCdsFile(dataList);
            ScriptObject so = HtmlPage.Window.GetProperty("PrintSet") as ScriptObject;
            so.InvokeSelf(ModelName);
        }

        internal void WriteDataToCdsFile(System.Collections.IList dataList, System.Collections.IList customList = null)
        {
            // With no rows, no JSON is built and doLoadData is not invoked.
            if (dataList.Count == 0) return;
            string j = GenerateJsonData(dataList, customList);

            ScriptObject so = HtmlPage.Window.GetProperty("doLoadData") as ScriptObject;
            so.InvokeSelf(j);
        }


        /// <summary>
        /// Builds the report description by string concatenation in this order: report name and
        /// number, fixed master fields, detail column definitions, detailData with one object per
        /// row, and an empty rowNoExpr. Every dynamic value goes through JsonEscape, while the
        /// fixed text is written already escaped.
        /// </summary>
        private string GenerateJsonData(System.Collections.IList dataList, System.Collections.IList customList = null)
        {

            // Collects the custom key/value pairs once; the row loop appends them to every row.
            string customGauFiled = string.Empty;
            string jsonData = "{";
            jsonData += "\"reportName\":\"快递单打印\",";
            jsonData += "\"reportNumber\":-1,";
            jsonData += "\"masterFields\":[{\"name\":\"表尾字段1\",\"size\":0,\"dataField\":\"footer1\",\"value\":null,\"hidden\":false,\"after\":null,\"isFooter\":true},{\"name\":\"条码\",\"dataField\":\"条码\",\"value\":\"abc12334433\",\"hasValue\":true,\"isFooter\":false}],";
            jsonData += "\"detailFields\":[";
            // Each fixed column maps a caption to a dataField key. The row objects below must use
            // the same keys, so a column added here needs a matching value in the row loop.
            jsonData += "{\"name\":\"寄件人名称\",\"caption\":\"寄件人名称\",\"dataField\":\"sendername\",\"size\":0,\"columnWidth\":40,\"headerAlign\":\"center\",\"textAlign\":\"center\"},";
            jsonData += "{\"name\":\"寄件人电话\",\"caption\":\"寄件人电话\",\"dataField\":\"sendertel\",\"size\":0,\"columnWidth\":40,\"headerAlign\":\"center\",\"textAlign\":\"center\"},";
            jsonData += "{\"name\":\"寄件人单位名称\",\"caption\":\"寄件人单位名称\",\"dataField\":\"sendercom\",\"size\":0,\"columnWidth\":40,\"headerAlign\":\"center\",\"textAlign\":\"center\"},";
            jsonData += "{\"name\":\"寄件人地址\",\"caption\":\"寄件人地址\",\"dataField\":\"senderaddress\",\"size\":0,\"columnWidth\":40,\"headerAlign\":\"center\",\"textAlign\":\"center\"},";

            jsonData += "{\"name\":\"收件人名称\",\"caption\":\"收件人名称\",\"dataField\":\"receivername\",\"size\":0,\"columnWidth\":40,\"headerAlign\":\"center\",\"textAlign\":\"center\"},";
            jsonData += "{\"name\":\"收件人电话\",\"caption\":\"收件人电话\",\"dataField\":\"receivertel\",\"size\":0,\"columnWidth\":40,\"headerAlign\":\"center\",\"textAlign\":\"center\"},";
            jsonData += "{\"name\":\"收件人单位名称\",\"caption\":\"收件人单位名称\",\"dataField\":\"receivercom\",\"size\":0,\"columnWidth\":40,\"headerAlign\":\"center\",\"textAlign\":\"center\"},";
            jsonData += "{\"name\":\"收件人地址\",\"caption\":\"收件人地址\",\"dataField\":\"receiveraddress\",\"size\":0,\"columnWidth\":40,\"headerAlign\":\"center\",\"textAlign\":\"center\"},";

            jsonData += "{\"name\":\"经手人\",\"caption\":\"经手人\",\"dataField\":\"efullname\",\"size\":0,\"columnWidth\":40,\"headerAlign\":\"center\",\"textAlign\":\"center\"},";
            jsonData += "{\"name\":\"运单号\",\"caption\":\"运单号\",\"dataField\":\"waybillcode\",\"size\":0,\"columnWidth\":40,\"headerAlign\":\"center\",\"textAlign\":\"center\"},";
            jsonData += "{\"name\":\"物件数量\",\"caption\":\"物件数量\",\"dataField\":\"goodsnumber\",\"size\":0,\"columnWidth\":40,\"headerAlign\":\"center\",\"textAlign\":\"center\"},";
            jsonData += "{\"name\":\"包装方式\",\"caption\":\"包装方式\",\"dataField\":\"packway\",\"size\":0,\"columnWidth\":40,\"headerAlign\":\"center\",\"textAlign\":\"center\"},";

            jsonData += "{\"name\":\"承运单位\",\"caption\":\"承运单位\",\"dataField\":\"tel\",\"size\":0,\"columnWidth\":40,\"headerAlign\":\"center\",\"textAlign\":\"center\"},";
            jsonData += "{\"name\":\"送货地址\",\"caption\":\"送货地址\",\"dataField\":\"deliveryaddress\",\"size\":0,\"columnWidth\":40,\"headerAlign\":\"center\",\"textAlign\":\"center\"},";
            jsonData += "{\"name\":\"说明\",\"caption\":\"说明\",\"dataField\":\"explain\",\"size\":0,\"columnWidth\":40,\"headerAlign\":\"center\",\"textAlign\":\"center\"},";
            jsonData += "{\"name\":\"摘要\",\"caption\":\"摘要\",\"dataField\":\"comment\",\"size\":0,\"columnWidth\":40,\"headerAlign\":\"center\",\"textAlign\":\"center\"},";

            if (customList != null)
            {
                // For a custom item with label "Weight", columnname "WEIGHT" and weight "2kg", the
                // column name becomes weight. A Weight column bound to weight is added, and
                // "weight":"2kg", is queued for the rows.
                for (int i = 0; i < customList.Count; i++) //自定义栏目，用于异型单据编辑
                {
                    var item = customList[i] as Carpa.Collections.IHashObject;
                    var label = item.GetValue<string>("label");
                    // Lowercasing happens before the value lookup, so the item must carry its
                    // value under the lowercase key.
                    var columnname = item.GetValue<string>("columnname").ToLower();
                    var value = item.GetValue<string>(columnname);
                    jsonData += "{\"name\":\"" + JsonEscape(label) + "\",\"caption\":\"" + JsonEscape(label) + "\",\"dataField\":\"" + JsonEscape(columnname) + "\",\"size\":0,\"columnWidth\":40,\"headerAlign\":\"center\",\"textAlign\":\"center\"},";

                    customGauFiled += "\"" + JsonEscape(columnname) + "\":\"" + JsonEscape(value) + "\",";
                }
            }

            jsonData += "],";
            jsonData += "\"detailDataUrl\":\"http://\",";
            // itemCount is taken from the list itself, so it matches the number of row objects
            // written.
            jsonData += "\"detailData\":{\"itemCount\":" + dataList.Count.ToString() + ",\"itemList\":[";
            for (int i = 0; i < dataList.Count; i++)
            {
                var formEntity = (IHashObject)dataList[i];

                string jsondata = string.Empty;

                // Missing keys fall back to an empty string, which JsonEscape leaves empty, so
                // absent fields appear as empty strings rather than null.
                var sendername = formEntity.GetValue<string>("sendername", "");
                var sendertel = formEntity.GetValue<string>("sendertel", "");
                var sendercom = formEntity.GetValue<string>("sendercom", "");
                var senderaddress = formEntity.GetValue<string>("senderaddress", "");

                var receivername = formEntity.GetValue<string>("receivername", "");
                var receivertel = formEntity.GetValue<string>("receivertel", "");
                var receivercom = formEntity.GetValue<string>("receivercom", "");
                var receiveraddress = formEntity.GetValue<string>("receiveraddress", "");

                var efullname = formEntity.GetValue<string>("efullname", "");
                var waybillcode = formEntity.GetValue<string>("waybillcode", "");
                var goodsnumber = formEntity.GetValue<string>("goodsnumber", "");
                var packway = formEntity.GetValue<string>("packway", "");

                var tel = formEntity.GetValue<string>("tel", "");
                var deliveryaddress = formEntity.GetValue<string>("deliveryaddress", "");
                var explain = formEntity.GetValue<string>("explain", "");
                var comment = formEntity.GetValue<string>("comment", "");


                jsondata += "{\"sendername\":\"" + JsonEscape(sendername) + "\",\"sendertel\":\"" + JsonEscape(sendertel) + "\",\"sendercom\":\"" + JsonEscape(sendercom) + "\",\"senderaddress\":\"" + JsonEscape(senderaddress) + "\"";
                jsondata += ",\"receivername\":\"" + JsonEscape(receivername) + "\",\"receivertel\":\"" + JsonEscape(receivertel) + "\",\"receivercom\":\"" + JsonEscape(receivercom) + "\",\"receiveraddress\":\"" + JsonEscape(receiveraddress) + "\",\"efullname\":\"" + JsonEscape(efullname) + "\"";
                jsondata += ",\"waybillcode\":\"" + JsonEscape(waybillcode) + "\",\"goodsnumber\":\"" + JsonEscape(goodsnumber) + "\",\"packway\":\"" + JsonEscape(packway) + "\",\"tel\":\"" + JsonEscape(tel) + "\",\"deliveryaddress\":\"" + JsonEscape(deliveryaddress) + "\",\"explain\":\"" + JsonEscape(explain) + "\",\"comment\":\"" + JsonEscape(comment) + "\"";

                if (!string.IsNullOrEmpty(customGauFiled))
                {
                    // The shared custom pairs are added with their trailing comma trimmed, so
                    // every row carries identical custom values.
                    jsondata += "," + customGauFiled.TrimEnd(',');
                }

                jsondata += "}";

                // Commas go only between rows; none follows the last row.
                if (i != dataList.Count - 1)
                    jsondata += ",";

                jsonData += jsondata;
            }
            jsonData += "]},";
            jsonData += "\"rowNoExpr\":\"\"}";
            return jsonData;
        }

        /// <summary>
        /// Escapes a value for a JSON string literal. Null or empty input gives an empty string,
        /// quote and backslash get a backslash prefix, and tab, newline, carriage return, backspace
        /// and form feed use their short escapes, so a"b becomes a\"b.
        /// </summary>
        private static string JsonEscape(string s)
        {
            if (string.IsNullOrEmpty(s)) return string.Empty;
            var sb = new System.Text.StringBuilder(s.Length);
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < ' ' || c == '\u2028' || c == '\u2029')
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
