<Form>
  <HiddenField Name="pcid" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <HPanel Name="Hdtype" />
  <XWSelectorEdit Name="dtypeFullName" />
  <XWSelectorEdit Name="selectptypecategory" />
  <XWSelectorEdit Name="ptype" DataField="ptype" />
  <XWSelectorEdit Name="dealbtype" />
  <XWSelectorEdit Name="btype" DataField="btype" />
  <SelectorEdit Name="sbillType" />
  <XWSelectorEdit Name="item_id" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
