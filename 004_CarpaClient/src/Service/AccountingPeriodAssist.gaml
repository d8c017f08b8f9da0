<Form>
  <HiddenField Name="iniytotal" />
  <HiddenField Name="fdebit" />
  <HiddenField Name="fcredit" />
  <HiddenField Name="initotal" />
  <HiddenField Name="iniytotalfor" />
  <HiddenField Name="fdebitfor" />
  <HiddenField Name="fcreditfor" />
  <HiddenField Name="initotalfor" />
  <Label Name="title" />
  <XWGrid Name="grid" />
  <Button Name="btnSave" Text="doSave" />
</Form>
