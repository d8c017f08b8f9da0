<Form>
  <HiddenField Name="vgid" DataField="vgid" />
  <HiddenField Name="pycode" />
  <HiddenField Name="fullname" />
  <TextEdit Name="search" DataField="search" />
  <Button Name="__button1" Text="搜索" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="确定选择" />
</Form>
