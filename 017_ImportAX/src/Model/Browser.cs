namespace ImportAX.Model {
    /// <summary>
    /// 浏览器信息：客户端追加在 config 中的 version、name、useragent
    /// </summary>
    public class Browser {
        public string version { get; set; }
        public string name { get; set; }
        public string useragent { get; set; }
    }
}
