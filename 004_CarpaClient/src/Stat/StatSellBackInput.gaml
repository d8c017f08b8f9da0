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
  <XWSelectorEdit Name="ptypecategory" />
  <XWSelectorEdit Name="ptype" DataField="ptype" />
  <XWSelectorEdit Name="ctype" />
  <XWSelectorEdit Name="btype" DataField="btype" />
  <XWSelectorEdit Name="etype" DataField="etype" />
  <XWSelectorEdit Name="ktype" DataField="ktype" />
  <XWSelectorEdit Name="dtype" DataField="dtype" />
  <SelectorEdit Name="sbillType" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="确定" />
</Form>
