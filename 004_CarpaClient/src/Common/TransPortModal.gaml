<Form>
  <HiddenField Name="id" DataField="id" />
  <HiddenField Name="fullname" DataField="fullname" />
  <HiddenField Name="btypeid" DataField="btypeid" />
  <TextEdit Name="content" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid" />
  <Button Name="add" Text="doAdd" />
  <HSpacer Name="addSpacer" />
  <OkButton Name="__okButton1" Text="doRowDbClick" />
</Form>
