<Form>
  <HiddenField Name="MoneyBillNumberId" />
  <HiddenField Name="GoodsBillNumberId" />
  <HiddenField Name="GoodsBillType" />
  <HiddenField Name="goodsdetailsin" />
  <HiddenField Name="goodsdetailsout" />
  <HiddenField Name="nowcompletetotal" />
  <Label Name="BillCode" />
  <Label Name="BillName" />
  <Label Name="EfullName" />
  <Label Name="GoodsCompleteTotal" />
  <VPanel Name="pMain" />
  <Label Name="outtext" />
  <XWGrid Name="gridout">
    <XWNumberColumn Name="__卍gridout卍xWNumberColumn1" />
    <Column DataField="ncompletegoodtotal" />
  </XWGrid>
  <Label Name="intext" />
  <XWGrid Name="gridin">
    <XWNumberColumn Name="__卍gridin卍xWNumberColumn1" />
    <Column DataField="ncompletegoodtotal" />
  </XWGrid>
  <Button Name="btnAutoBalance" Text="doAutoBalance" />
  <Button Name="btnConfirm" Text="doConfirm" />
</Form>
