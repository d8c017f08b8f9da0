<Form>
  <HiddenField Name="MSTypeId" />
  <HiddenField Name="USFullName" />
  <HiddenField Name="USTypeId" />
  <VPanel Name="comment" />
  <Label Name="lbl2" />
  <Label Name="lbl3" />
  <XWSelectorEdit Name="stypeFullName" />
  <Label Name="iniLabel" />
  <Button Name="createinit" Text="doInit" />
</Form>
