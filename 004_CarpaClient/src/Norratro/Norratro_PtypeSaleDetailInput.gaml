<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="ptypecategory" />
  <XWSelectorEdit Name="ptypeFullName" />
  <DropDownEdit Name="ptypesx" />
  <XWSelectorEdit Name="btypeFullName" />
  <XWSelectorEdit Name="dealFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <XWSelectorEdit Name="ktypeFullName" />
  <XWSelectorEdit Name="dtypeFullName" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
