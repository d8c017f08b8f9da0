<Form>
  <CheckBox Name="chk" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" />
  <DateEdit Name="endTime" />
  <HPanel Name="stypePanl" />
  <XWSelectorEdit Name="pfullname" />
  <XWSelectorEdit Name="kfullname" />
  <XWSelectorEdit Name="efullname" />
  <RadioButton Name="jt" />
  <RadioButton Name="dl" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
