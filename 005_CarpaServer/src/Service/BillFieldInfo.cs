/*
 * Builds a table of selectable bill columns from the embedded BillInfo.xml resource. Each child of
 * the root becomes one entry keyed by its id attribute. Its first child holds comma-separated
 * display names and its last child the matching field names, paired by position. The list for each
 * id keeps only the columns allowed by fixed id groups and by the DoubleUnit and IsForeignCurrency
 * settings, and every kept entry is marked checked and readonly. Nothing is cached, so each read
 * of the property parses the XML again and reflects the current settings.
 */
using System;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;
using Galbenia.Web.Script;
using System.Collections;
using Galbenia.Web.Ajax;

namespace CarpaServer.Service
{
    public static class BillFieldInfo
    {
        /// <summary>
        /// These constants are the keys of each field entry that BillFieldTable builds.
        /// </summary>
        public const string FIELD_NAME = "name";
        public const string FIELD_FIELD = "field";
        public const string FIELD_CHECKED = "checked";
        public const string FIELD_READONLY = "readonly";

        public static Hashtable BillFieldTable
        {
            get
            {
                Hashtable hs = new Hashtable();
                string[] columns = new string[] { FIELD_NAME, FIELD_FIELD, FIELD_CHECKED };

                XmlDocument xDoc = new XmlDocument();

                // If the resource is missing, the stream is null and XmlReader.Create throws.
                Stream XMLStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("CarpaServer.Service.BillInfo.xml");
                XmlReader xReader = XmlReader.Create(XMLStream);
                xDoc.Load(xReader);
                XmlNode root = xDoc.DocumentElement;
                for (int i = 0; i < root.ChildNodes.Count; i++)
                {
                    XmlNode v = root.ChildNodes[i];
                    // Every child of the root must have id and name attributes; a node without
                    // them makes this line throw.
                    string id = v.Attributes["id"].Value;
                    string fieldName = v.Attributes["name"].Value;
                    string name = v.FirstChild.InnerText;
                    string[] names = name.Split(',');
                    string @field = v.LastChild.InnerText;
                    // Names and fields are paired by index, so the field list must have at least
                    // as many items as the name list or fields[j] throws.
                    string[] fields = @field.Split(',');

                    IHashObjectList list = new HashObjectList();

                    for (int j = 0; j < names.Length; j++)
                    {
                        // Id "57" keeps every column whatever the settings are.
                        if (id.ToString() == "57")
                        {
                            IHashObject data = new HashObject();
                            data["keyid"] = id;
                            data[FIELD_NAME] = names[j];
                            data[FIELD_FIELD] = fields[j];
                            data[FIELD_CHECKED] = true;
                            data[FIELD_READONLY] = true;
                            list.Add(data);

                        }
                        else if (UserConfig.DoubleUnit)
                        {
                            // With DoubleUnit on, every other id keeps all columns when foreign
                            // currency is on. Otherwise the four tax and total fields are dropped.
                            if (SysData.IsForeignCurrency)
                            {
                                IHashObject data = new HashObject();
                                data["keyid"] = id;
                                data[FIELD_NAME] = names[j];
                                data[FIELD_FIELD] = fields[j];
                                data[FIELD_CHECKED] = true;
                                data[FIELD_READONLY] = true;
                                list.Add(data);
                            }
                            else
                            {
                                if (!AppUtils.CheckExists(fields[j], "taxmoney,taxtotal,total,discounttotal"))
                                {
                                    IHashObject data = new HashObject();
                                    data["keyid"] = id;
                                    data[FIELD_NAME] = names[j];
                                    data[FIELD_FIELD] = fields[j];
                                    data[FIELD_CHECKED] = true;
                                    data[FIELD_READONLY] = true;
                                    list.Add(data);
                                }

                            }

                        }
                        else if (AppUtils.CheckExists(id.ToString(), "16Out,16In,17,21,187,188,201,202,9,14,87,71,88,72,16,127") && !AppUtils.CheckExists(fields[j], "unit,mqty,msaleprice,curmsaleprice,unitrate,nunit,nqty"))
                        {
                            IHashObject data = new HashObject();
                            data["keyid"] = id;
                            data[FIELD_NAME] = names[j];
                            data[FIELD_FIELD] = fields[j];
                            data[FIELD_CHECKED] = true;
                            data[FIELD_READONLY] = true;
                            list.Add(data);
                        }
                        else if (AppUtils.CheckExists(id.ToString(), "165,166Out,166In,167,168,169,170,171,172Out,172In,173,174,175") && !AppUtils.CheckExists(fields[j], "unit,mqty,msaleprice,curmsaleprice"))
                        {
                            IHashObject data = new HashObject();
                            data["keyid"] = id;
                            data[FIELD_NAME] = names[j];
                            data[FIELD_FIELD] = fields[j];
                            data[FIELD_CHECKED] = true;
                            data[FIELD_READONLY] = true;
                            list.Add(data);
                        }
                        else if (!AppUtils.CheckExists(id.ToString(), "17,21,187,188,201,202,9,14,87,71,88,72,16,127") && !UserConfig.DoubleUnit && !AppUtils.CheckExists(fields[j], "unit,qty,nsaleprice,unitrate,nunit,nqty,stockqty,countqty,stocknqty,countnqty"))
                        {
                            if (SysData.IsForeignCurrency)
                            {
                                IHashObject data = new HashObject();
                                data["keyid"] = id;
                                data[FIELD_NAME] = names[j];
                                data[FIELD_FIELD] = fields[j];
                                data[FIELD_CHECKED] = true;
                                data[FIELD_READONLY] = true;
                                list.Add(data);
                            }
                            else
                            {
                                if (!AppUtils.CheckExists(fields[j], "taxmoney,taxtotal,total,discounttotal"))
                                {
                                    IHashObject data = new HashObject();
                                    data["keyid"] = id;
                                    data[FIELD_NAME] = names[j];
                                    data[FIELD_FIELD] = fields[j];
                                    data[FIELD_CHECKED] = true;
                                    data[FIELD_READONLY] = true;
                                    list.Add(data);
                                }

                            }

                        }
                    }
                    // A later node with the same id replaces the earlier list.
                    hs[id] = list;

                }
                return hs;
            }
        }
    }
}
