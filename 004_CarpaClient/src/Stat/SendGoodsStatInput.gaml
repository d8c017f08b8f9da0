<Form>
  <Label Name="lblReport" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="tstartData" />
  <DateEdit Name="tendData" />
  <HPanel Name="Hstype" />
  <XWSelectorEdit Name="stype" DataField="stype" />
  <XWSelectorEdit Name="ptype" DataField="ptype" />
  <XWSelectorEdit Name="btype" DataField="btype" />
  <XWSelectorEdit Name="dealbtype" />
  <XWSelectorEdit Name="etype" DataField="etype" />
  <XWSelectorEdit Name="ktype" DataField="ktype" />
  <XWSelectorEdit Name="dtype" DataField="dtype" />
  <SelectorEdit Name="billType" DataField="billType" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <RadioButtonList Name="statway" DataField="statway" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
