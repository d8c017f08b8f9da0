<Form>
  <HiddenField Name="Type" />
  <TextEdit Name="search" DataField="search" />
  <Button Name="__button1" Text="查询" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="确认按钮动作" />
</Form>
