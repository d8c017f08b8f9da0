<Form>
  <HiddenField Name="selfcid" DataField="selfcid" />
  <HiddenField Name="resultoldname" />
  <HiddenField Name="ischeck" />
  <HiddenField Name="isnature" DataField="isnature" />
  <HiddenField Name="database" />
  <HiddenField Name="isdynamic" DataField="isdynamic" />
  <HiddenField Name="period" />
  <HiddenField Name="minperiod" />
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" />
  <HiddenField Name="Custom" />
  <TabPage Name="tb1" />
  <SpinEdit Name="fyear" />
  <SpinEdit Name="fmonth" />
  <CheckBox Name="isnaturecheckbox" Text="Checking the natural-period box forces SE on and makes SS and ZD read-only" />
  <RadioButton Name="SE" Text="SEclick" />
  <RadioButton Name="SS" Text="SSclick" />
  <RadioButton Name="ZD" Text="ZDclick" />
  <XWGrid Name="tb1grid">
    <DateColumn Name="__卍tb1grid卍dateColumn1" />
    <Column DataField="deleteColumn" />
  </XWGrid>
  <Label Name="lbMsg" />
  <Button Name="btnTo1" Text="下一步" />
  <Button Name="btnExit1" Text="doExit" />
  <Button Name="btnClosed" Text="doClosed" />
  <TabPage Name="tb2" />
  <Label Name="typePath" />
  <XWGrid Name="tb2grid" />
  <Button Name="btnEdit2" Text="doEdit" />
  <Button Name="btnTo2" Text="开启分支机构的期初设置" />
  <Button Name="btnClosed1" Text="doClosed" />
  <TabPage Name="tb3" />
  <TextLabel Name="accountperiodtime" />
  <TextLabel Name="lblStype" />
  <XWSelectorEdit Name="stype" />
  <DropDownEdit Name="currency" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn3" />
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn5" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn6" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn7" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn8" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn9" />
    <SelectorColumn Name="__卍grid卍selectorColumn2" />
  </XWGrid>
  <Button Name="btnbalance" Text="doBalance" />
  <Button Name="btnSave" Text="doSave" />
  <Button Name="btnClosed2" Text="doClosed" />
</Form>
