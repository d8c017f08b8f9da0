<Form>
  <HiddenField Name="btid" DataField="btid" />
  <HiddenField Name="edittype" />
  <HiddenField Name="isuse" />
  <TextEdit Name="usercode" DataField="usercode" />
  <TextEdit Name="fullname" />
  <XWSelectorEdit Name="atypeid" />
  <Button Name="btnOk" Text="Submit" />
</Form>
