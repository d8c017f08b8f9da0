namespace ImportAX.Model {
    /// <summary>
    /// 服务端(ImportService/ImportData.ashx)返回的一行导入结果
    /// </summary>
    public class ResultData {
        public int rowid { get; set; }
        public int returnid { get; set; }
        public string errmsg { get; set; }
    }
}
