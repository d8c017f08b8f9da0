<Form>
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sPtype" />
  <Button Name="btnOk" Text="doOk" />
</Form>
