<Form xmlns:cc="CarpaClient.Controls">
  <cc:FXGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="printEsType" />
  <Button Name="UpStoryBtn" Text="返回上一级" />
  <Button Name="NextStoryBtn" Text="跳转到下一级" />
  <Button Name="AptoinGoodsBtn" Text="设置商品属性框架" />
  <HPanel Name="btnpanel" />
  <HPanel Name="goodsBtn" />
  <Button Name="__button1" Text="增加下一级品牌" />
  <Button Name="__button2" Text="修改品牌" />
  <Button Name="__button3" Text="删除品牌" />
  <Button Name="__button4" Text="删除商品类" />
</Form>
