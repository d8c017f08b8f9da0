<Form>
  <HiddenField Name="fullname" DataField="fullname" />
  <HiddenField Name="express" DataField="express" />
  <HiddenField Name="content" DataField="content" />
  <HiddenField Name="billtype" DataField="billtype" />
  <XWGrid Name="grid" />
  <Button Name="btnDel" Text="DoDel" />
  <Button Name="addexp" Text="doExpress" />
  <Button Name="__button1" Text="doRowDoubleClick" />
</Form>
