<Form>
  <HiddenField Name="isnature" DataField="isnature" />
  <HiddenField Name="isdynamic" DataField="isdynamic" />
  <SpinEdit Name="fyear" />
  <SpinEdit Name="fmonth" />
  <CheckBox Name="isnaturecheckbox" />
  <RadioButton Name="SE" />
  <RadioButton Name="SS" />
  <RadioButton Name="ZD" />
  <XWGrid Name="grid" />
</Form>
