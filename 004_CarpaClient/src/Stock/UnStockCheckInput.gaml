<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="strStartDate" />
  <DateEdit Name="strEndDate" />
  <XWSelectorEdit Name="ptypeFullName" />
  <XWSelectorEdit Name="ktypeFullName" />
  <RadioButton Name="zc" />
  <RadioButton Name="wx" />
  <RadioButton Name="notzero" />
  <RadioButton Name="allinout" />
  <RadioButton Name="all" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="确认事件函数" />
</Form>
