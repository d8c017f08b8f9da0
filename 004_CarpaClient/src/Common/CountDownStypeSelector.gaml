<Form>
  <TextEdit Name="search" DataField="search" />
  <Button Name="__button1" Text="查询按钮" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="确定按钮" />
</Form>
