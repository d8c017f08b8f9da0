<Form>
  <HiddenField Name="Type" />
  <TextEdit Name="search" DataField="search" />
  <Button Name="__button1" Text="过滤" />
  <XWGrid Name="grid" />
  <Button Name="btnAdd" Text="新增" />
  <Button Name="__button2" Text="确认" />
</Form>
