<Form>
  <TextEdit Name="userCode" />
  <TextEdit Name="fullName" />
  <Button Name="btnOk" Text="doOk" />
</Form>
