<Form>
  <Label Name="titleLb" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <CheckBox Name="showkcinfo" />
  <HPanel Name="timePanel" />
  <DateEdit Name="startTime" />
  <DateEdit Name="endTime" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeSelecotr" />
  <XWSelectorEdit Name="ktypeSelector" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="确定查询" />
</Form>
