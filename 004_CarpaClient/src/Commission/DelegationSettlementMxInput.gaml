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
  <HPanel Name="billcodePanel" />
  <HPanel Name="btypePanel" />
  <XWSelectorEdit Name="btypeFullName" />
  <HPanel Name="ktypePanel" />
  <XWSelectorEdit Name="ptypecategory" />
  <HPanel Name="ptypePanel" />
  <XWSelectorEdit Name="pttypeFullName" />
  <RadioButtonList Name="settlementtype" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
