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
  <XWSelectorEdit Name="Denominated" />
  <HPanel Name="CPanel" />
  <DropDownEdit Name="accurrency" />
  <CheckBox Name="IsAccountDate" DataField="IsAccountDate" />
  <CheckBox Name="noarapbill" DataField="noarapbill" />
  <CheckBox Name="queryinvoice" DataField="queryinvoice" />
  <CheckBox Name="containysyf" DataField="containysyf" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
