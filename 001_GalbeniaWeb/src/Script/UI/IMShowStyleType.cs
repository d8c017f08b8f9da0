namespace Galbenia.Web.Script.UI {
    /// <summary>
    /// Values follow member order, so inserting a style mid-list shifts every later value. Prefixes
    /// group the styles by IMOperatorsType.
    /// </summary>
    public enum IMShowStyleType {
     //   默认格式（在线免费）
       QQ_Style1,

    //    窗口风格（在线免费）
       QQ_Style2,

     //  简洁风格1(在线免费)
       QQ_Style3,        

     //  简洁风格2(在线免费)
       QQ_Style4,  
	
     //   简洁风格3（下载后免费）
       QQ_Style5,        

     //   简洁风格4（下载后免费）
       QQ_Style6,  
	
	//    福娃头像（在线免费）
       QQ_Style7,  

      //   人型头像1（下载后免费）
       QQ_Style8,           
	
     //   Q版友谊（下载后免费）
       QQ_Style9,  
	
	//    QQ大眼（下载后免费）
       QQ_Style10,

     //   默认格式（在线免费）
      EQQ_Style1,

    //    窗口风格（在线免费）
      EQQ_Style2,

     //  简洁风格1(在线免费)
      EQQ_Style3,        

     //  简洁风格2(在线免费)
      EQQ_Style4,  

	//  默认格式（在线免费）
      Ali_Style1,  

    //    窗口风格（在线免费）
      Ali_Style2,
    }
}
