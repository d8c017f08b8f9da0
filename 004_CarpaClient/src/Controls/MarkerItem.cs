using System;
using System.Globalization;
using Carpa.Collections;

namespace CarpaClient.Controls
{
    /// <summary>
    /// 标识：图片上的一个标识(45 x 45 的图标)，PointX、PointY 是它在图片上的位置占图片宽、高的比例；
    /// MarkerControl 按 type、X、Y、Name、Url 保存和读回
    /// </summary>
    public class MarkerItem : Galbenia.Windows.Controls.Image
    {
        public MarkerItem(MarkerType type, string name, string imgUrl)
        {
            Width = Height = 45;
            Type = type;
            Name = name ?? string.Empty;
            ImgUrl = imgUrl;
        }

        public MarkerItem(IHashObject data)
            : this((MarkerType)Convert.ToInt32(data["type"], CultureInfo.InvariantCulture), null, Convert.ToString(data["Url"], CultureInfo.InvariantCulture))
        {
            PointX = Convert.ToDouble(data["X"], CultureInfo.InvariantCulture);
            PointY = Convert.ToDouble(data["Y"], CultureInfo.InvariantCulture);
        }

        public MarkerType Type { get; set; }

        public double PointX { get; set; }

        public double PointY { get; set; }

        public string ImgUrl
        {
            get { return Url; }
            set { Url = value; }
        }
    }
}
