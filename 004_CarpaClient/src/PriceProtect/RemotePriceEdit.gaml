<Form>
  <HiddenField Name="mode" DataField="mode" />
  <HiddenField Name="nid" />
  <HiddenField Name="btypeall" />
  <HiddenField Name="intBtypeall" />
  <XWSelectorEdit Name="ptypeFullName" />
  <NumberEdit Name="price" />
  <XWSelectorEdit Name="btypeFullName" />
  <XWSelectorEdit Name="ktypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <DropDownEdit Name="unittypeid" />
  <Button Name="__button1" Text="doConfirm" />
  <Button Name="__button2" Text="doCanel" />
</Form>
