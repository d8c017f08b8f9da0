<Form>
  <HiddenField Name="bTypeLx" />
  <HiddenField Name="flag" DataField="flag" />
  <HiddenField Name="inputType" DataField="inputType" />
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
  <DropDownEdit Name="ptypeproperty" DataField="ptypeproperty" />
  <HPanel Name="btypeHPanel" />
  <XWSelectorEdit Name="btype" DataField="btype" />
  <XWSelectorEdit Name="dealbtype" />
  <XWSelectorEdit Name="etype" DataField="etype" />
  <HPanel Name="salesManHPanel" />
  <XWSelectorEdit Name="salesMan" />
  <XWSelectorEdit Name="ktype" DataField="ktype" />
  <XWSelectorEdit Name="atype" />
  <XWSelectorEdit Name="dtype" DataField="dtype" />
  <SelectorEdit Name="sbillType" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <Label Name="txt" />
  <CheckBox Name="chkBoxpt" />
  <HPanel Name="Hchkpf" />
  <CheckBox Name="chkBoxpf" />
  <HPanel Name="smpanel" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
