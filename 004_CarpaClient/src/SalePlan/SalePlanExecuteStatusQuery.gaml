<Form>
  <Label Name="lbtitle" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DropDownEdit Name="Planlist" />
  <DateEdit Name="tstartdate" />
  <DateEdit Name="tenddate" />
  <HPanel Name="HStype" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <SelectorEdit Name="sbillType" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="查询" />
</Form>
