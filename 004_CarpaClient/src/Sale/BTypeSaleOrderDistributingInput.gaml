<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="ptypecategory" />
  <XWSelectorEdit Name="ptypeFullName" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
