<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="xgtrcg" />
  <HiddenField Name="myid" />
  <CheckBox Name="selall" Text="doSelAll" />
  <cc:RFGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="stypeid" />
    <Column DataField="chk" />
    <Column DataField="ktypeid" />
    <Column DataField="ktypeid1" />
    <Column DataField="ktypeid2" />
  </cc:RFGrid>
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="__button2" Text="单据排序" />
  <Button Name="__button3" Text="doQueryChecke" />
  <Button Name="__button4" Text="doFilterAudit" />
  <Button Name="__button5" Text="doShowAuditHistory" />
  <Button Name="btnCopyBill" Text="doCopyBill" />
  <Button Name="__button6" Text="doBillDouble" />
  <Button Name="btnPass" Text="doBatchPass" />
  <Button Name="btnDelBill" Text="doBatDelDraft" />
</Form>
