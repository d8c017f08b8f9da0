/*
 * Maps a column image path to a path or file name with a .png extension.
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient
{
    public class OA_ColImg
    {
        /// <summary>
        /// 处理栏目图片的扩展名 全部转换为.png扩展名的url地址
        /// </summary>
        /// <param name="fullname">带扩展名的栏目图片url</param>
        /// <returns></returns>
        public static string ProcessImgExtension(string fullname)
        { 
            // The match is case-sensitive on the text after the last dot, so "a.png" is returned
            // unchanged but "a.PNG" becomes "a.png".
            string[] strarray1=fullname.Split('.');

            if (strarray1.Length > 1 && strarray1[strarray1.Length - 1] == "png")
            {
                //如果是png文件，返回原路径
                return fullname;
            }
            else
            {
                //非png文件，全转换为.png扩展名
                string[] strarray2 = fullname.Split('/');
                // With exactly one slash, the folder is dropped: "img/a.jpg" gives "a.png". With
                // no slash or several, the text before the first dot is kept: "x/y/z.gif" gives
                // "x/y/z.png", while "x/y.v2/z.gif" gives "x/y.png".
                if (strarray2.Length == 2)
                {
                    string[] strarray3 = strarray2[1].Split('.');
                    return strarray3[0] + ".png";
                }
                else
                {
                    string[] strarray3 = fullname.Split('.');
                    return strarray3[0]+".png";
                }
            }
        }
    }
}
