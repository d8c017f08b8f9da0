<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="stypeFullName" />
  <NumberEdit Name="ARRangeLow" />
  <NumberEdit Name="ARRangeHight" />
  <NumberEdit Name="APRangeLow" />
  <NumberEdit Name="APRangeHight" />
  <NumberEdit Name="KYRangeLow" />
  <NumberEdit Name="KYRangeHight" />
  <DropDownEdit Name="accurrency" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="查询" />
</Form>
