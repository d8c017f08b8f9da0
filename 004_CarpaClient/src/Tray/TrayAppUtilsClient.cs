/*
 * Static helpers for backup path text: extracting or normalising directories, validating file
 * names, and checking names for symbols or a leading digit. The class also merges two lists and
 * maps numeric result codes to fixed messages. Each helper works on strings alone, with no shared
 * state.
 */
using System;
using System.IO;
using Carpa.Collections;

namespace CarpaClient.Tray
{
	public class TrayAppUtilsClient
	{
		/// <summary>
		/// Returns "" for empty input, for a root path (where GetDirectoryName gives null) and for
		/// any exception, such as one from invalid path characters. For example, D:\bak\db.bak
		/// gives D:\bak.
		/// </summary>
		public static string Getdirectory(string sPath)
		{
			try
			{
				if (!(sPath != ""))
				{
					return "";
				}
				if (System.IO.Path.GetDirectoryName(sPath) != null)
				{
					return System.IO.Path.GetDirectoryName(sPath);
				}
				return "";
			}
			catch
			{
				return "";
			}
		}
		/// <summary>
		/// Double quotes are turned into spaces and the result trimmed before the directory is
		/// taken, and a trailing backslash is ensured. For example, "D:\bak\db.bak" in quotes gives
		/// D:\bak\.
		/// </summary>
		public static string GetDirectoryPath(string sPath)
		{
			if (!(sPath != ""))
			{
				return "";
			}
			if (!System.IO.Path.GetDirectoryName(sPath.Replace('"', ' ').Trim()).EndsWith("\\"))
			{
				return System.IO.Path.GetDirectoryName(sPath.Replace('"', ' ').Trim()) + "\\";
			}
			return System.IO.Path.GetDirectoryName(sPath.Replace('"', ' ').Trim());
		}
		/// <summary>
		/// Returns true when the name contains any listed symbol, so true means invalid here.
		/// DCheckInput uses the opposite sense, returning true for valid input.
		/// </summary>
		public static bool DCheckInputName(string name)
		{
			string str = "!@#$%^&*()+=~`<>[]{}|;:',.。，、；‘【】《》？：“~！@#￥%……&*（）——?+";
			int num = 0;
			char[] array = name.ToCharArray();
			for (int i = 0; i < array.Length; i++)
			{
				char c = array[i];
				if (str.IndexOf(c) > -1)
				{
					num++;
				}
			}
			if (num > 0)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// All four checks must pass: the file name has exactly one dot, its last segment is bak in
		/// any case, it splits into exactly two parts, and datFilePath contains none of the text2
		/// symbols. text2 leaves out the ASCII colon and dot, so a drive colon in the path is
		/// accepted.
		/// </summary>
		public static bool DCheckInput(string datFileName, string datFilePath)
		{
			bool flag = true;
			bool flag2 = true;
			bool flag3 = true;
			bool flag4 = true;
			string path = datFileName;
			string text = datFilePath;
			string[] array = text.Split(new char[]
			{
				'\\'
			});
			string text2 = "!@#$%^&*()+=~`<>[]{}|;',。，、；‘【】《》？：“~！@#￥%……&*（）——?+";
			string fileName = System.IO.Path.GetFileName(path);
			string[] array2 = fileName.Split(new char[]
			{
				'.'
			});
			int num = 0;
			int num2 = 0;
			char[] array3 = fileName.ToCharArray();
			for (int i = 0; i < array3.Length; i++)
			{
				char c = array3[i];
				if (c == '.')
				{
					num++;
				}
			}
			if (num != 1)
			{
				flag = false;
			}
			if (array2[array2.Length - 1].ToLower() != "bak")
			{
				flag2 = false;
			}
			if (array2.Length != 2)
			{
				flag3 = false;
			}
			array3 = datFilePath.ToCharArray();
			for (int j = 0; j < array3.Length; j++)
			{
				char c2 = array3[j];
				if (text2.IndexOf(c2) > -1)
				{
					num2++;
				}
			}
			if (num2 > 0)
			{
				flag4 = false;
			}
			return flag && flag2 && flag3 && flag4;
		}
		/// <summary>
		/// For example, C:\bak becomes C:\bak\. Input that already ends in a backslash is only
		/// trimmed.
		/// </summary>
		public static string GetDirectoryPaths(string sPath)
		{
			if (!sPath.Replace('"', ' ').Trim().EndsWith("\\"))
			{
				sPath = sPath.Replace('"', ' ').Trim() + "\\";
			}
			return sPath.Trim();
		}
		/// <summary>
		/// Removes a single trailing backslash after trimming, so C:\ becomes C:.
		/// </summary>
		public static string GetDiskPaths(string sPath)
		{
			if (sPath.Trim().EndsWith("\\"))
			{
				return sPath.Trim().Substring(0, sPath.Trim().Length - 1);
			}
			return sPath.Trim();
		}
		/// <summary>
		/// Items from details come first, followed by those from details2. Every element must be an
		/// IHashObject, or the cast throws.
		/// </summary>
		public HashObjectList AppendData(System.Collections.IList details, System.Collections.IList details2)
		{
			HashObjectList hashObjectList = new HashObjectList();
			for (int i = 0; i < details.Count; i++)
			{
				hashObjectList.Add((Carpa.Collections.IHashObject)details[i]);
			}
			for (int i = 0; i < details2.Count; i++)
			{
				hashObjectList.Add((Carpa.Collections.IHashObject)details2[i]);
			}
			return hashObjectList;
		}
		public static string getTitle()
		{
			return "QP";
		}
		/// <summary>
		/// Returns true only when the first character parses as a digit, for example 1db.
		/// Whitespace-only input returns false, and so does a leading space, because only the
		/// length check uses Trim. Names containing "-" return false, the same as the fall-through.
		/// </summary>
		public static bool IsNumber(string DatabaseName)
		{
			if (DatabaseName.Trim().Length > 0)
			{
				Int32 num = 0;
				if (Int32.TryParse(DatabaseName.Substring(0, 1), out num))
				{
					return true;
				}
				if (DatabaseName.IndexOf("-") != -1)
				{
					return false;
				}
			}
			return false;
		}
		/// <summary>
		/// Each listed code maps to a fixed message, and a few of them append the code itself. Any
		/// code not listed, such as 1, gets the default message.
		/// </summary>
		public static string GetWebDogMsg(int code)
		{
			switch (code)
			{
			case 0:
				return "系统已成功激活！";
			case 2:
				return "本地数据异常，请确认【SysDataDB】数据库是否完整！";
			case 3:
				return "系统提示】\n\n保存失败！\n\n您的狗号已经绑定过其他虚拟目录！";
			case 4:
				return "【系统提示】\n\n保存失败！\n\n虚拟目录已经绑定其他狗号，请解绑以后重试！";
			case 5:
				return "【系统提示】\n\n保存失败！\n\n您的狗号已经注册过，请确认【注册客户名称】正确后重试！\n\n注：不同客户之间不能存在相同的注册客户名称！";
			case 6:
				return "已经绑定其他狗号，请先解绑！";
			case 64:
				return "校验信息不一致，请确认注册信息！";
			case 100:
				return "狗号不能为空！";
			case 101:
				return "当前狗还未正式激活，无需更新狗信息，请先做狗号【激活】操作！";
			case 102:
				return "服务器验证地址不匹配，请确认！";
			case 103:
				return "当前网络不通畅，请确认后重试！";
			case 104:
				return "权限未设置！\\n设置步骤例：按Win+R（或点击开始-运行），并输入regedit后确定，启动注册表编辑器。\\n浏览到HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Control\\Lsa\\FipsAlgorithmPolicy，将Enabled的值改为0！";
			case 105:
				return "批量解绑过程中出错！";
			case 2048:
				return "检测到此狗不属于软加密，请重新确认订货信息！";
			case 4096:
				return "检测到此狗已经退货，请确认！";
			case 8192:
				return "检测到此狗已经绑定其他服务器，请确认！";
			case 16384:
				return "版本不匹配！";
			case 32768:
				return "填写的【验证码】信息错误，请重新确认！";
			case 65535:
				return "填写的【客户注册名称】信息错误，请重新确认！";
			case 131072:
				return "检验信息不一致，请确认注册信息是否正确！\n错误码：" + code;
			case 262144:
				return "校验信息不一致，请检查注册信息！\n错误码：" + code;
			case 1048576:
				return "校验信息不一致，请检查注册信息！\n错误码：" + code;
			case 2097152:
				return "校验信息不一致，请检查注册信息！\n错误码：" + code;
			case 4194304:
				return "此狗还没有进行官网注册，请点击【官网注册】提交官网注册信息！";
			case 8388608:
				return "此狗注册信息还未审核通过，请联系代理商或任我行公司注册部予以审核！";
			case 8388609:
				return "此狗注册信息审核未通过，请联系代理商或任我行公司注册部！";
			case 16777216:
				return "此狗已完成官网注册，请使用【狗号、验证码（或加客户注册名称）】一起激活软件！";
			case 33554432:
				return "此狗还没有绑定当前服务器，无需解绑！";
			default:
				return "当前网络异常，请点击重试！";
			}
		}
	}
}
