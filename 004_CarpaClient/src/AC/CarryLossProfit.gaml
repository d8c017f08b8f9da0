<Form>
  <Label Name="tips" />
  <XWSelectorEdit Name="stype" />
  <DateEdit Name="voucherdate" />
  <DropDownEdit Name="vouchername" />
  <TextEdit Name="explain" />
  <CheckBox Name="cb1" Text="doChoose" DataField="cb1" />
  <CheckBox Name="cb2" Text="doChoose" DataField="cb2" />
  <CheckBox Name="cb3" Text="doChoose" DataField="cb3" />
  <HiddenField Name="cb" />
  <CheckBox Name="assitcb" Text="doAssitChoose" />
  <DropDownEdit Name="assitlist" />
  <CheckBox Name="CarryType" />
  <CheckBox Name="ckPostAccount" Text="Automatic posting cannot go through an audit or recheck step" />
  <Button Name="okbtn" Text="DoSave" />
</Form>
