<Form>
  <HiddenField Name="MSTypeId" />
  <HiddenField Name="USFullName" />
  <HiddenField Name="USTypeId" />
  <HiddenField Name="resultoldname" />
  <HiddenField Name="ischeck" />
  <HiddenField Name="isnature" DataField="isnature" />
  <HiddenField Name="database" />
  <HiddenField Name="isdynamic" DataField="isdynamic" />
  <HiddenField Name="DefaultFmonth" />
  <XWSelectorEdit Name="stypeFullName" />
  <SpinEdit Name="fyear" DataField="fyear" />
  <DropDownEdit Name="ddlFyear" />
  <SpinEdit Name="fmonth" DataField="fmonth" />
  <CheckBox Name="isnaturecheckbox" Text="自然年锁定SE" />
  <RadioButton Name="SE" Text="SEclick" />
  <RadioButton Name="SS" Text="SSclick" />
  <RadioButton Name="ZD" Text="Freely defined mode starts from one empty period 1 and a start month of 1" />
  <XWGrid Name="grid">
    <DateColumn Name="__卍grid卍dateColumn1" />
    <RowDeleteColumn Name="__卍grid卍rowDeleteColumn1" />
    <Column DataField="deleteColumn" />
  </XWGrid>
  <Button Name="surebutton" Text="Validates everything on the client and server first" />
</Form>
