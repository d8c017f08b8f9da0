<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <Button Name="btnOK" Text="doSave" />
</Form>
