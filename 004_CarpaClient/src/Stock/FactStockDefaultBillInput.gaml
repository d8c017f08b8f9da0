<Form>
  <Label Name="lblReport" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="billTypeName" />
  <XWSelectorEdit Name="InOutStockName" />
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stype" DataField="stype" />
  <XWSelectorEdit Name="etype" DataField="etype" />
  <XWSelectorEdit Name="outktype" />
  <XWSelectorEdit Name="inktype" />
  <DropDownEdit Name="AudState" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
