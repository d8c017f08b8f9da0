<Form>
  <HiddenField Name="billType" DataField="billType" />
  <HiddenField Name="DisplayZero" />
  <HiddenField Name="Displaydopreferencemoney" />
  <Label Name="lblReport" />
  <HPanel Name="SaleH" />
  <Label Name="lbldata" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="giftprice" />
    <Column DataField="giftcosttotal" />
    <Column DataField="customassist" />
    <XWBaseInfoColumn DataField="typeid" />
    <Column DataField="costprice" />
    <Column DataField="sum_costTotal" />
    <Column DataField="sum_maoli" />
    <Column DataField="sum_maolilu" />
    <Column DataField="maoli_qz" />
    <Column DataField="pjlirun" />
    <Column DataField="advantagetotal" />
    <Column DataField="pricetotal" />
    <Column DataField="preferencemoney" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="刷新表格和缓存" />
  <Button Name="btnDelView" Text="显示和隐藏停用资料" />
  <Button Name="btnRed" Text="doRed" />
  <Button Name="btnBillType" Text="doBillType" />
  <Button Name="btnMonth" Text="月份统计" />
  <Button Name="btnLine" Text="查看往来" />
  <Button Name="btnMx" Text="查看详细商品" />
  <Button Name="btnSaleTotalDetail" Text="查看汇总明细" />
  <Button Name="btnpreferencemoney" Text="显示优惠金额" />
  <Button Name="__button2" Text="doShowQuery" />
  <Button Name="btnShowZero" Text="是否显示销售金额为零的记录" />
</Form>
