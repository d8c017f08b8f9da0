<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeid" DataField="stypeid" />
  <DropDownEdit Name="Fyear" />
  <RadioButton Name="SelectPeriod" Text="期间查询" />
  <DropDownEdit Name="dropFrom" />
  <DropDownEdit Name="dropTo" />
  <RadioButton Name="SelectDate" Text="日期查询" />
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <NumberEdit Name="txtFrom" />
  <TextEdit Name="txtSummary" />
  <DropDownEdit Name="injournal" DataField="injournal" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
