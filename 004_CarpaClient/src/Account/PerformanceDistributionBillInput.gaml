<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DropDownEdit Name="DropBillType" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <NumberEdit Name="mintotal" DataField="mintotal" />
  <NumberEdit Name="maxtotal" DataField="maxtotal" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
