<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="LendTotal" />
  <HiddenField Name="LoanTotal" />
  <HiddenField Name="fyear" />
  <HiddenField Name="fperiod" />
  <Label Name="HeadTitle" />
  <TextLabel Name="Currperiod" />
  <TextEdit Name="BillCode" />
  <TextEdit Name="BillName" />
  <DropDownEdit Name="VGId" />
  <XWSelectorEdit Name="Subsite" />
  <NumberEdit Name="AttachfileCount" />
  <XWSelectorEdit Name="FComment" />
  <cc:FXGrid Name="Grid">
    <SelectorColumn Name="__卍Grid卍selectorColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
  </cc:FXGrid>
  <Button Name="btnSave" Text="doVoucherCommonlyBillSave" />
  <CancelButton Name="btnClose" />
</Form>
