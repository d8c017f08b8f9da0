<Form>
  <HiddenField Name="queryParam" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="add" Text="添加按钮点击事件" />
  <Button Name="__button1" Text="修改按钮点击事件" />
  <Button Name="__button2" Text="删除联系人处理" />
  <Button Name="__button3" Text="条件查询处理" />
  <Button Name="__button4" Text="查询分享按钮" />
</Form>
