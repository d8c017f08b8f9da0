<Form>
  <HiddenField Name="groupidt" />
  <HiddenField Name="groupname" />
  <ListBox Name="groupid" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="新建" />
  <Button Name="__button2" Text="编辑" />
  <Button Name="__button3" Text="删除" />
  <Button Name="__button4" Text="确定" />
</Form>
