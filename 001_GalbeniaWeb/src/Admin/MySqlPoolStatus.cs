/*
 * Renders an HTML pre-formatted report of the MySQL connector's connection pools by reading its
 * non-public static pool table and per-pool fields through reflection. For each pool it prints the
 * connection string with the password masked, the pool sizing fields, then every idle and in-use
 * driver with its state, creation time and connection timeout. When DbHelper has recorded one, it
 * also prints the last access time and command text. All reflective lookups go through
 * GetDriverProp, and a member the library lacks makes InvokeMember throw; only the pool sizing
 * line swallows such failures.
 */
using System;
using System.Text;
using System.Collections;
using System.Reflection;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using Galbenia.Web.Script;

namespace Galbenia.Web.Admin {
	public class MySqlPoolStatus : BinaryContent {
		public override void Initialize() {
			base.Initialize();
			StringBuilder sb = new StringBuilder();
			Type poolManagerType = typeof(MySqlConnection).Assembly.GetType("MySql.Data.MySqlClient.MySqlPoolManager");
			Hashtable pools = (Hashtable)poolManagerType.InvokeMember("pools", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetField, null, null, null);
			sb.Append(pools.Count).AppendLine("个池");
			foreach(DictionaryEntry pi in pools) {
				// Masks each case-insensitive Password=...; segment of the pool key before it is
				// printed.
				sb.AppendLine(Regex.Replace((string)pi.Key, "Password=([^;]*);", "Password=***;", RegexOptions.IgnoreCase));
				object pool = pi.Value;
				// Any failure reading these four fields is ignored, and the report continues with
				// the driver lists.
				try {
					sb.Append("  (");
					DumpValue(pool, "available", false, sb, true);
					DumpValue(pool, "maxSize", false, sb, false);
					DumpValue(pool, "minSize", false, sb, false);
					DumpValue(pool, "beingCleared", false, sb, false);
					sb.AppendLine(")");
				} catch(Exception) {
				}
				this.Dump(pool, "idlePool", sb, "可用:");
				this.Dump(pool, "inUsePool", sb, "在用:");
				sb.AppendLine();
			}
			Response.ContentType = "text/html";
			Response.Write("<pre>" + sb.ToString() + "</pre>");
			End();
		}

		/// <summary>
		/// Reads the named non-public collection field of the pool, prints its count followed by
		/// the label, then one line per driver. Enumeration runs under a lock on the collection's
		/// SyncRoot, so it does not run alongside other holders of that lock.
		/// </summary>
		private void Dump(object pool, string memberName, StringBuilder sb, string type) {
			ICollection idlst = (ICollection)pool.GetType().InvokeMember(memberName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField, null, pool, null);
			lock(idlst.SyncRoot) {
				sb.Append(idlst.Count).AppendLine(type);
				foreach(object driver in idlst) {
					sb.Append("  ");
					this.DumpValue(driver, "ThreadID", true, sb, true);
					this.DumpValue(driver, "IsOpen", true, sb, false);
					// Connection is read as a driver property, while its State and
					// ConnectionTimeout come through the public MySqlConnection API.
					MySqlConnection mysqlConn = (MySqlConnection)this.GetDriverProp(driver, "Connection", true);
					DumpValue("ConnectionState", mysqlConn.State, sb, false);
					this.DumpValue(driver, "creationTime", false, sb, false);
					this.DumpValue(driver, "IsInActiveUse", true, sb, false);
					this.DumpValue(driver, "HasWarnings", true, sb, false);
					this.DumpValue(driver, "ServerStatus", true, sb, false);
					DumpValue("ConnectionTimeout", mysqlConn.ConnectionTimeout, sb, false);
					this.DumpMysqlConnectionInfo(driver, sb);
					sb.AppendLine();
				}
			}
		}

		private void DumpMysqlConnectionInfo(object driver, StringBuilder sb) {
			// MysqlConnectionInfos is keyed by the driver's hash code, and drivers without an
			// entry add nothing to their line.
			MysqlConnectionInfo ci = (MysqlConnectionInfo)DbHelper.MysqlConnectionInfos[driver.GetHashCode()];
			if(ci == null) return;
			DumpValue("AccessTime", ci.AccessTime, sb, false);
			string commandText = ci.CommandText;
			if(!string.IsNullOrEmpty(commandText)) {
				// Line breaks become spaces so each driver stays on a single report line.
				commandText = commandText.Replace('\r', ' ').Replace('\n', ' ');
			}
			DumpValue("CommandText", commandText, sb, false);
		}

		private void DumpValue(object driver, string memberName, bool isProp, StringBuilder sb, bool isFirst) {
			object value = GetDriverProp(driver, memberName, isProp);

			DumpValue(memberName, value, sb, isFirst);
		}

		/// <summary>
		/// isFirst suppresses the leading comma, so a sequence prints as ThreadID=12, IsOpen=True.
		/// </summary>
		private void DumpValue(string memberName, object value, StringBuilder sb, bool isFirst) {
			if(!isFirst) sb.Append(", ");
			sb.Append(memberName).Append('=').Append(value);
		}

		/// <summary>
		/// isProp chooses a property getter over a field read, and both public and non-public
		/// instance members are searched.
		/// </summary>
		private object GetDriverProp(object driver, string memberName, bool isProp) {
			return driver.GetType().InvokeMember(memberName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | (isProp ? BindingFlags.GetProperty : BindingFlags.GetField), null, driver, null);
		}
	}
}
