<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="ktypeFullName" />
  <XWSelectorEdit Name="posFullName" />
  <XWSelectorEdit Name="ptypeFullName" />
  <XWSelectorEdit Name="ptypecategory" />
  <XWSelectorEdit Name="dealFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <DropDownEdit Name="ph" />
  <NumberEdit Name="count" DataField="count" />
  <RadioButton Name="rad1" />
  <RadioButton Name="rad0" />
  <RadioButton Name="radlx3" />
  <RadioButton Name="radlx0" />
  <RadioButton Name="radlx1" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="确定查询方法" />
</Form>
