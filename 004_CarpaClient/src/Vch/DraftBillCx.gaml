<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="xgtrcg" />
  <HiddenField Name="myid" />
  <CheckBox Name="selall" Text="doSelAll" />
  <cc:RFGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="stypeid" />
    <Column DataField="chk" />
    <XWBaseInfoColumn DataField="ktypeid" />
    <XWBaseInfoColumn DataField="ktypeid1" />
    <XWBaseInfoColumn DataField="ktypeid2" />
  </cc:RFGrid>
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="__button2" Text="doSort" />
  <Button Name="__button3" Text="doQueryChecke" />
  <Button Name="__button4" Text="待过账的弹出的过滤器" />
  <Button Name="__button5" Text="查询单据审核历史" />
  <Button Name="btnCopyBill" Text="doCopyBill" />
  <Button Name="__button6" Text="doBillDouble" />
  <Button Name="btnPass" Text="批量过账" />
  <Button Name="btnImportBill" Text="单据批量导入" />
  <Button Name="btnDelBill" Text="批量删除单据" />
  <Button Name="btnReverseAudit" Text="反审核" />
  <Button Name="btnPrintAll" Text="doPrintAll11" />
</Form>
