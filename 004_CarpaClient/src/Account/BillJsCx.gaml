<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="cxfs" />
  <HiddenField Name="skflag" />
  <HiddenField Name="fkflag" />
  <HiddenField Name="LimitStopSk" />
  <HiddenField Name="LimitStopFk" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="btnPre" Text="重新输入查询条件" />
  <Button Name="btnNext" Text="doShowBill" />
  <HPanel Name="skpannel" />
  <Button Name="btnConfigSk" Text="选择结算的单据类型" />
  <Button Name="btnStopSk" Text="停止单据收" />
  <Button Name="btnHfSk" Text="恢复单据收" />
  <Button Name="btnSk" Text="按结算方式重查" />
  <Button Name="btnTzSk" Text="doTzSk" />
  <Button Name="btnHfx" Text="doWjsSk" />
  <HPanel Name="fkpannel" />
  <Button Name="btnConfigFk" Text="doConfigFk" />
  <Button Name="btnStopFk" Text="停止单据收" />
  <Button Name="btnHfFk" Text="恢复单据收" />
  <Button Name="btnQf" Text="按结算方式重查" />
  <Button Name="btnTzFk" Text="doTzSk" />
  <Button Name="btnHffx" Text="doWjsSk" />
  <Button Name="btnSort" Text="排序" />
</Form>
