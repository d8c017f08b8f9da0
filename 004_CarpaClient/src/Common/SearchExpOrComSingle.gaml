<Form>
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="fullname" />
  <TextEdit Name="content" DataField="content" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doAdd" />
  <Button Name="__button3" Text="doRowDbClick" />
</Form>
