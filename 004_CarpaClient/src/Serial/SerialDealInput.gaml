<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <HPanel Name="StypePanel" />
  <XWSelectorEdit Name="ptypecategory" />
  <XWSelectorEdit Name="ktypeSelector" />
  <DateEdit Name="producedate" DataField="producedate" />
  <DateEdit Name="validdate" DataField="validdate" />
  <RadioButton Name="rk" />
  <RadioButton Name="ck" DataField="ck" />
  <CheckBox Name="qc" DataField="qc" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
