<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="tstartdate" />
  <DateEdit Name="tenddate" />
  <XWSelectorEdit Name="vipcardtypename" />
  <RadioButton Name="r4" />
  <CheckBox Name="czDown" />
  <CheckBox Name="jfDown" />
  <XWGrid Name="OrderListGrid" />
  <Button Name="btnTop" Text="上移" />
  <Button Name="btnDown" Text="下移" />
  <Button Name="defaultScheme" />
  <Button Name="aa" Text="doOK" />
</Form>
