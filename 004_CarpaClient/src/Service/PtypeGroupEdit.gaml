<Form>
  <HiddenField Name="ptypeid" DataField="ptypeid" />
  <HiddenField Name="groupid" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="选择商品" />
  <Button Name="__button2" Text="删除一条记录" />
  <TextEdit Name="groupname" />
  <Button Name="__button3" Text="doOk" />
</Form>
