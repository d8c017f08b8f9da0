<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="timePanel" />
  <DateEdit Name="startTime" />
  <DateEdit Name="endTime" />
  <XWSelectorEdit Name="ktypeSelector" />
  <RadioButton Name="zc" />
  <RadioButton Name="wx" />
  <RadioButton Name="sc" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
