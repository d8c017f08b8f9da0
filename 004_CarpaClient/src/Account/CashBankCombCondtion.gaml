<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <RadioButtonList Name="rdoType" />
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <XWSelectorEdit Name="cid" />
  <XWSelectorEdit Name="ATypeid" />
  <XWSelectorEdit Name="stype" DataField="stype" />
  <XWSelectorEdit Name="dealbtype" />
  <XWSelectorEdit Name="btype" DataField="btype" />
  <XWSelectorEdit Name="etype" DataField="etype" />
  <XWSelectorEdit Name="dtype" DataField="dtype" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
