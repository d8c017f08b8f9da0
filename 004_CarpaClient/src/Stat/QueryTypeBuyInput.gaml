<Form>
  <HiddenField Name="pcid" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startDate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="selectptypecategory" />
  <XWSelectorEdit Name="ptype" DataField="ptype" />
  <DropDownEdit Name="ptypeproperty" DataField="ptypeproperty" />
  <SelectorEdit Name="billType" DataField="billType" />
  <Label Name="SM" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
