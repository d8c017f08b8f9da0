<Form>
  <HiddenField Name="TID" />
  <HiddenField Name="FullName" />
  <XWSelectorEdit Name="stypeid" />
  <Button Name="btnOk" Text="DoOk closes the dialog as confirmed" />
</Form>
