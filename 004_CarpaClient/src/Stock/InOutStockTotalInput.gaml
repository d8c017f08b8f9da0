<Form>
  <CheckBox Name="chk" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <HPanel Name="stypePanl" />
  <XWSelectorEdit Name="ptypecategory" />
  <XWSelectorEdit Name="pfullname" />
  <XWSelectorEdit Name="kfullname" />
  <XWSelectorEdit Name="efullname" />
  <RadioButton Name="dl" />
  <RadioButton Name="jt" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
