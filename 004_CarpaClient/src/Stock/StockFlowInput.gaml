<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="strStartDate" />
  <DateEdit Name="strEndDate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="ptypeFullName" />
  <XWSelectorEdit Name="ktypeFullName" />
  <RadioButton Name="dd" />
  <RadioButton Name="mm" />
  <RadioButton Name="yy" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="确定" />
</Form>
