<Form>
  <HiddenField Name="fullname" />
  <HiddenField Name="total" />
  <TextEdit Name="content" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid" />
  <Button Name="btnAdd" Text="doAdd" />
  <Button Name="__button2" Text="doRowDbClick" />
</Form>
