<Form>
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="ifEnabled" />
  <HiddenField Name="costlimt" />
  <HiddenField Name="balancedetails" DataField="balancedetails" />
  <HiddenField Name="BillType" />
  <HiddenField Name="NowBalanceTotal" />
  <Label Name="BtypeName" />
  <Label Name="BalanceType" />
  <Label Name="CurrencyLabel" />
  <Label Name="TotalTitle" />
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <DropDownEdit Name="BillTypeList" />
  <Button Name="btnQuery" Text="查询" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="Btype" />
  <HPanel Name="ektypePanel" />
  <XWSelectorEdit Name="etypeFullName" />
  <XWSelectorEdit Name="ktypeFullName" />
  <RadioButtonList Name="isReconciliationBill" />
  <TextEdit Name="BillCode" />
  <TextEdit Name="Comment" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="nowncompletetotal" />
    <DropDownColumn DataField="billtype" />
  </XWGrid>
  <Button Name="btnAutoBalance" Text="结算" />
  <Button Name="reBalance" Text="重结算回写" />
  <Button Name="btnShowBill" Text="显示单据到当前tab中" />
  <Button Name="btnLanvatoBalance" Text="款项结算双击单元格时调出品牌款项结算" />
  <Button Name="btnPtypeBalance" Text="款项结算也可以录商品结算" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="btnConfirm" Text="确认" />
  <Button Name="btnClose" Text="判断是否撤销结算" />
  <HiddenField Name="goodsdetails" DataField="goodsdetails" />
  <HiddenField Name="goodsdetailsin" DataField="goodsdetailsin" />
  <HiddenField Name="goodsdetailsout" DataField="goodsdetailsout" />
  <HiddenField Name="nowcompletetotal" />
</Form>
