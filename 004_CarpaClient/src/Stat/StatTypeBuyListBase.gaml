<Form>
  <HiddenField Name="billType" DataField="billType" />
  <HiddenField Name="DisplayZero" />
  <HiddenField Name="isadvantagetotal" />
  <HiddenField Name="ispricetotal" />
  <Label Name="lblTitle" />
  <TextLabel Name="pty" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="baseunitfullname" />
    <Column DataField="unitfullname" />
    <Column DataField="unitRelation" />
    <Column DataField="customassist" />
    <XWBaseInfoColumn DataField="typeno" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="点击查询按钮时调用此方法" />
  <Button Name="btnBillType" Text="点击选择单据类型时调用此方法" />
  <Button Name="btnMonth" Text="doMonth" />
  <Button Name="btnLine" Text="点击明细查询按钮时触发此事件" />
  <Button Name="btnMx" Text="点击数量或金额时触发此事件" />
  <Button Name="btnSaleTotalDetail" Text="点击单个的时候触发此事件" />
  <Button Name="btnShowZero" Text='"显示采购为零"或者"不显示采购为零"按钮的点击事件' />
</Form>
