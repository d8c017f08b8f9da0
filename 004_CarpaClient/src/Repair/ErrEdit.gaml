<Form>
  <TextEdit Name="errcode" DataField="errcode" />
  <TextEdit Name="__textEdit1" />
  <TextEdit Name="errpycode" DataField="errpycode" />
  <Button Name="btnOk" Text="Checks the required fields" />
</Form>
