<Form>
  <XWSelectorEdit Name="sVtype" />
  <NumberEdit Name="BillCount" />
  <NumberEdit Name="BakDlyCount" />
  <NumberEdit Name="SetMaxQty" />
  <DropDownEdit Name="SetAllSizeNum" />
  <NumberEdit Name="SetPrice" />
  <Label Name="_hint1" />
  <Label Name="_hint2" />
  <Label Name="_hint3" />
  <Label Name="_hint4" />
  <Label Name="_hint5" />
  <Label Name="_hint6" />
  <Label Name="_hint7" />
  <Label Name="_hint8" />
  <Label Name="_hint9" />
  <Button Name="__button1" Text="Sends the form data to the server to generate documents and maps the numeric result to a" />
  <Button Name="__button2" Text="CleanData" />
</Form>
