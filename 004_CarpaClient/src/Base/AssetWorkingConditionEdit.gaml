<Form>
  <HiddenField Name="id" />
  <HiddenField Name="type" DataField="type" />
  <TextEdit Name="Comment" />
  <Button Name="btnOk" Text="doOk" />
</Form>
