<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="训转搜索窗体" />
  <Button Name="__button2" Text="发布新消息" />
  <Button Name="__button3" Text="修改界面" />
  <Button Name="__button4" Text="删除列表" />
</Form>
