<Form>
  <HiddenField Name="IfAverageCostPrice" />
  <HiddenField Name="resultoldname" />
  <HiddenField Name="ischeck" />
  <HiddenField Name="isnature" DataField="isnature" />
  <HiddenField Name="database" />
  <HiddenField Name="isdynamic" DataField="isdynamic" />
  <TabPage Name="tb1" />
  <RadioButton Name="dobill" Text="DoModeChange" />
  <RadioButton Name="dobalance" Text="DoModeChange" />
  <TabPage Name="tb2" />
  <CheckBox Name="clearDraft" />
  <CheckBox Name="clearOrder" Text="doOrder" />
  <CheckBox Name="clearCompleteOrder" Text="doCompleteOrder" />
  <CheckBox Name="chkRecPrice" />
  <CheckBox Name="chkPriceTrack" />
  <CheckBox Name="chkEventLog" />
  <CheckBox Name="ClearMessage" />
  <CheckBox Name="unfinishedinvoice" />
  <RadioButton Name="chkcompleterequestbill" />
  <RadioButton Name="chkallrequestbill" />
  <TabPage Name="tb3" />
  <SpinEdit Name="fyear" />
  <SpinEdit Name="fmonth" />
  <CheckBox Name="isnaturecheckbox" Text="onclick" />
  <RadioButton Name="SE" Text="SEclick" />
  <RadioButton Name="SS" Text="SSclick" />
  <RadioButton Name="ZD" Text="ZDclick" />
  <XWGrid Name="grid">
    <DateColumn Name="__卍grid卍dateColumn1" />
    <Column DataField="deleteColumn" />
  </XWGrid>
  <Button Name="btnDownStep" Text="The step handlers switch between three panels" />
  <Button Name="btnUpStep1" Text="DoUpStep1" />
  <Button Name="btnDownStep1" Text="DoDownStep1" />
  <Button Name="btnUpStep2" Text="DoUpStep2" />
  <Button Name="btnYearEnd" Text="doStart" />
  <CloseButton Name="btnClose" />
</Form>
