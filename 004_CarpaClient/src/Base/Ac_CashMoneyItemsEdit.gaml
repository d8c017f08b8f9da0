<Form>
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <Button Name="btnOk" Text="doOk" />
</Form>
