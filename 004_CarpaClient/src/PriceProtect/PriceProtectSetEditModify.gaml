<Form>
  <HiddenField Name="lx" />
  <HiddenField Name="company" />
  <HiddenField Name="Sfullname" />
  <PageControl Name="pControl" />
  <HPanel Name="StypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="ptypeFullName" />
  <XWSelectorEdit Name="btypeFullName" />
  <NumberEdit Name="oldprice" />
  <Button Name="__button1" Text="doShowPrice1" />
  <NumberEdit Name="newprice" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <DateEdit Name="jzdate" DataField="jzdate" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
