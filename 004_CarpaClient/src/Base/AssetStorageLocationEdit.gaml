<Form>
  <HiddenField Name="id" />
  <TextEdit Name="Location" />
  <Button Name="btnOk" Text="doOk" />
</Form>
