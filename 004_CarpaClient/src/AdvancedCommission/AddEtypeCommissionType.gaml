<Form>
  <TextEdit Name="fullname" DataField="fullname" />
  <TextEdit Name="parname" />
  <XWSelectorEdit Name="etypeid" DataField="etypeid" />
  <TextEdit Name="showetypeid" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
