/*
 * Receives files uploaded in chunks, one HTTP request per chunk, and writes them under the
 * application's data folder. A request with First=True starts a new file list in session, and
 * later requests append to it. Clear=True deletes what was received and forgets the session state.
 * Each chunk carries an encrypted Filename, a Start offset, a Size and a CRC in the query string,
 * with the raw bytes in the body. The bytes are checked against the CRC and written at Start. The
 * response text is "OK" or the error message. Other code reads ReceivedFilenames and calls
 * Cleanup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Galbenia.Common;
using Galbenia.Web.Script;

namespace Galbenia.Web.UI.Silverlight
{
    public class MultiFileReceiver : BinaryContent
    {
        private const string cSessionPrefix = "__MFR_";
        private const string cTempDirKey = "__MFR_TempDir";
        private const string cFileListKey = "__MFR_FileList";

        public override void Initialize()
        {
            base.Initialize();
            string msg;
            try
            {
                // Clear takes precedence over any chunk data in the same request.
                bool clear = GetBool("Clear");
                if (clear)
                {
                    Cleanup(true);
                }
                else
                {
                    List<string> fileList = null;
                    bool first = GetBool("First");
                    if (first)
                    {
                        fileList = new List<string>();
                        Session[cFileListKey] = fileList;
                    }
                    else
                    {
                        // A chunk other than the first fails when the session holds no list, for
                        // example after the session expired.
                        fileList = (List<string>)Session[cFileListKey];
                        if (fileList == null)
                        {
                            throw new Exception("取不到会话 " + cFileListKey);
                        }
                    }
                    DoReceive(fileList);
                }
                msg = "OK";
            }
            catch (Exception ex)
            {
                // Every failure is reported in the response text instead of an error status, so
                // the client must compare the body with "OK".
                msg = ex.Message;
            }
            Response.ContentEncoding = System.Text.Encoding.UTF8;
            Response.Write(msg);
            End();
        }

        /// <summary>
        /// When a per-session temp folder is recorded, the whole folder is deleted. Otherwise only
        /// the listed files are deleted, leaving their folder in place. The session keys are
        /// removed in both cases, so ReceivedFilenames is empty afterward. With deleteFiles false,
        /// only the session state is forgotten.
        /// </summary>
        public static void Cleanup(bool deleteFiles)
        {
            System.Web.SessionState.HttpSessionState session = System.Web.HttpContext.Current.Session;
            if (session == null)
                return;
            if (deleteFiles)
            {
                string tempDir = (string)session[cTempDirKey];
                if (tempDir != null)
                {
                    string fullPath = Path.Combine(basePath, tempDir);
                    if (Directory.Exists(fullPath))
                    {
                        Directory.Delete(fullPath, true);
                    }
                }
                else
                {
                    List<string> fileList = (List<string>)session[cFileListKey];
                    if (fileList != null)
                    {
                        foreach (string f in fileList)
                        {
                            if (File.Exists(f))
                            {
                                File.Delete(f);
                            }
                        }
                    }
                }
            }
            
            session.Remove(cTempDirKey);
            session.Remove(cFileListKey);
        }

        /// <summary>
        /// Full paths of the files received in this session, each listed once, in first-arrival
        /// order. Returns an empty array when there is no session or no list.
        /// </summary>
        public static string[] ReceivedFilenames
        {
            get
            {
                System.Web.SessionState.HttpSessionState session = System.Web.HttpContext.Current.Session;
                if (session != null)
                {
                    List<string> fileList = (List<string>)session[cFileListKey];
                    if (fileList != null)
                    {
                        return fileList.ToArray();
                    }
                }
                return new string[0];
            }
        }

        private void DoReceive(IList<string> fileList)
        {
            string tempDir = Request.QueryString["Dir"];
            // A client-chosen Dir sets the temp folder key to null, so Cleanup later deletes only
            // the listed files. Without Dir, a per-session folder temp\<SessionID> is used and
            // recorded for deletion.
            if (!string.IsNullOrEmpty(tempDir))
            {
                // Names starting with a dot are refused. GetPathWithin below also rejects anything
                // that resolves outside the data folder.
                if (tempDir.Substring(0, 1) == ".")
                    throw new Exception("非法目录名");
                Session[cTempDirKey] = null;
            }
            else
            {
                tempDir = @"temp\" + Session.SessionID;
                Session[cTempDirKey] = tempDir;
            }

            string fullDir = GetPathWithin(basePath, tempDir);
            if (!Directory.Exists(fullDir))
                Directory.CreateDirectory(fullDir);

            // The decrypted name goes through GetPathWithin against fullDir, so it cannot point
            // outside this upload folder.
            string name = StringUtils.SimpleDecrypt(GetStr("Filename"), "110923");
            int start = GetInt("Start");
            int size = GetInt("Size");
            int crc = GetInt("CRC");
            // The CRC32 of the chunk is checked before anything is written, so a mismatched chunk
            // leaves the file unchanged.
            byte[] buffer = new byte[size];
            Request.InputStream.Read(buffer, 0, size);
            int tmpCRC = CRC32.GetCRC32(buffer);
            if (tmpCRC != crc)
            {
                throw new Exception("CRC 验证失败");
            }
            string fullName = GetPathWithin(fullDir, name);
            FileStream fs;
            // An existing file is opened without truncation, so earlier chunks are kept.
            if (File.Exists(fullName))
                fs = File.OpenWrite(fullName);
            else
                fs = File.Create(fullName);
            // A chunk may overwrite or extend the file but may not leave a gap. With 1000 bytes
            // already written, Start 1000 appends, Start 500 overwrites from byte 500, and Start
            // 1200 throws.
            if (start > fs.Length)
            {
                throw new Exception(string.Format("Start值{0} > Length值{1}", start, fs.Length));
            }
            using (fs)
            {
                fs.Position = start;
                fs.Write(buffer, 0, size);
                fs.Flush();
            }
            // Repeated chunks of the same file add it to the list only once.
            if (!fileList.Contains(fullName))
            {
                fileList.Add(fullName);
            }
        }

        /// <summary>
        /// Both paths are made absolute and the root gets exactly one trailing separator, so a
        /// sibling such as "data2" does not pass as lying inside "data". The comparison ignores
        /// case. Example: a base of C:\app\data with a relative path of ..\x resolves to C:\app\x
        /// and throws. A relative path that resolves to the root itself passes.
        /// </summary>
        private static string GetPathWithin(string baseDir, string relative)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(root, relative));
            if (!(full.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar).StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("非法路径 " + relative);
            }
            return full;
        }

        /// <summary>
        /// Only the exact text "True" counts as true.
        /// </summary>
        private bool GetBool(string name)
        {
            return Request.QueryString[name] == "True";
        }

        /// <summary>
        /// A non-numeric value makes int.Parse throw, and its message becomes the response text.
        /// </summary>
        private int GetInt(string name)
        {
            string s = GetStr(name);
            return int.Parse(s);
        }

        private string GetStr(string name)
        {
            string s = Request.QueryString[name];
            if (string.IsNullOrEmpty(s))
            {
                throw new Exception("非法参数 " + name);
            }
            return s;
        }

        /// <summary>
        /// Root for all uploads and for the temp folders that Cleanup deletes.
        /// </summary>
        static readonly string basePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
    }
}
