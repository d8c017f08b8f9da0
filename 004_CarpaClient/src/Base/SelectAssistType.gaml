<Form>
  <HiddenField Name="attributeid" DataField="attributeid" />
  <HiddenField Name="username" DataField="username" />
  <XWGrid Name="grid" />
  <Button Name="btnOk" Text="doOk" />
</Form>
