<Form xmlns:dc="CarpaClient.Controls">
  <BarcodePrint Name="BarcodePrintControl" />
  <MediaPlayer Name="ErrorSound" />
  <PosPrint Name="PosPrintControl" />
  <HPanel Name="hpBillTitle" />
  <Label Name="BillTitle" DataField="BillTitle" />
  <Label Name="labBillState" />
  <HiddenField Name="VchCode" />
  <HiddenField Name="IsNewNumber" />
  <HiddenField Name="OrderList" />
  <RadioButtonList Name="ddeDisplayMode" />
  <Button Name="btnCheckStockQty" Text="刷新一次数量" />
  <Button Name="btnRefreshPrice" Text="刷新一次价格" />
  <Button Name="btnPrintBarCode" Text="对单据中的每种货品打印一定数量的条码" />
  <Button Name="btnShowBaseInfo" Text="OnShowBaseInfo" />
  <Button Name="btnPreBill" Text="OnLoadBillFromBtn" />
  <Button Name="btnNexBill" Text="OnLoadBillFromBtn" />
  <VPanel Name="vpHead" />
  <VPanel Name="vpHead1" />
  <HPanel Name="hpHead1" />
  <DateEdit Name="BillDate" />
  <ButtonEdit Name="Number" />
  <XWSelectorEdit Name="BCtype2" />
  <XWSelectorEdit Name="BCtype" />
  <XWSelectorEdit Name="BCtype3" />
  <XWSelectorEdit Name="Etype" />
  <DropDownEdit Name="PHID" />
  <VPanel Name="vpHead2" />
  <HPanel Name="hpHead2" />
  <XWSelectorEdit Name="Dtype" />
  <XWSelectorEdit Name="Btype" />
  <XWSelectorEdit Name="Ktype2" />
  <XWSelectorEdit Name="Ktype" />
  <DateEdit Name="LimitTime" />
  <DropDownEdit Name="BarterType" />
  <VPanel Name="vpHead3" />
  <HPanel Name="hpHead3" />
  <XWSelectorEdit Name="InputNo1" />
  <TextEdit Name="Summary" />
  <TextEdit Name="Comment" />
  <NumberEdit Name="txtSubscription" />
  <HPanel Name="hpHead4" />
  <TextEdit Name="ems" />
  <TextEdit Name="emsaddtel" />
  <PageControl Name="pgBody" />
  <TabPage Name="tabpage1" />
  <VPanel Name="vpGrid" />
  <HPanel Name="hpEntryCode" />
  <CheckBox Name="CbUnique" Text="是否唯一码" />
  <NumberEdit Name="EntryCodeQty" />
  <DropDownEdit Name="DDLCodeQty" />
  <TextEdit Name="EntryCode" />
  <NumberEdit Name="EntryCodeQty1" />
  <HiddenField Name="hfcode" />
  <CheckBox Name="ckUseRepeatInputMode" />
  <dc:DressGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <TextColumn Name="__卍Grid卍textColumn1" />
    <SelectorColumn Name="__卍Grid卍selectorColumn1" />
    <SelectorColumn Name="__卍Grid卍selectorColumn2" />
    <NumberColumn Name="__卍Grid卍numberColumn1" />
    <TextColumn Name="__卍Grid卍textColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn5" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn6" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn7" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn8" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn9" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn10" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn11" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn12" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn13" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn14" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn15" />
    <RowDeleteColumn Name="__卍Grid卍rowDeleteColumn1" />
    <DropDownColumn DataField="opid" />
  </dc:DressGrid>
  <TabPage Name="tabpage2" />
  <XWGrid Name="GridEx" />
  <VPanel Name="vpGrid2" />
  <HPanel Name="hpEntryCode2" />
  <NumberEdit Name="EntryCodeQty2" />
  <TextEdit Name="EntryCode2" />
  <DropDownEdit Name="BarterType2" />
  <dc:DressGrid Name="Grid2">
    <XWSelectorColumn Name="__卍Grid2卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid2卍xWSelectorColumn2" />
    <TextColumn Name="__卍Grid2卍textColumn1" />
    <SelectorColumn Name="__卍Grid2卍selectorColumn1" />
    <SelectorColumn Name="__卍Grid2卍selectorColumn2" />
    <NumberColumn Name="__卍Grid2卍numberColumn1" />
    <TextColumn Name="__卍Grid2卍textColumn2" />
    <XWNumberColumn Name="__卍Grid2卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid2卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍Grid2卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍Grid2卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍Grid2卍xWNumberColumn5" />
    <XWNumberColumn Name="__卍Grid2卍xWNumberColumn6" />
    <XWNumberColumn Name="__卍Grid2卍xWNumberColumn7" />
    <XWNumberColumn Name="__卍Grid2卍xWNumberColumn8" />
    <XWNumberColumn Name="__卍Grid2卍xWNumberColumn9" />
    <XWNumberColumn Name="__卍Grid2卍xWNumberColumn10" />
    <XWNumberColumn Name="__卍Grid2卍xWNumberColumn11" />
    <XWNumberColumn Name="__卍Grid2卍xWNumberColumn12" />
    <XWNumberColumn Name="__卍Grid2卍xWNumberColumn13" />
    <XWNumberColumn Name="__卍Grid2卍xWNumberColumn14" />
    <RowDeleteColumn Name="__卍Grid2卍rowDeleteColumn1" />
  </dc:DressGrid>
  <HPanel Name="hpVip" />
  <TextEdit Name="VipCardNo" />
  <TextEdit Name="VipHolderName" />
  <NumberEdit Name="VipIntegral" />
  <NumberEdit Name="VipBalance" />
  <HiddenField Name="VipCardId" />
  <HiddenField Name="VipDiscount" />
  <HPanel Name="hpMenu0" />
  <Label Name="YSYFTotal" />
  <Label Name="BYSYFTotal" />
  <Label Name="LJYSYFTotal" />
  <NumberEdit Name="ReciveTotal" />
  <HPanel Name="hpMenu1" />
  <NumberEdit Name="Preferential" />
  <XWSelectorEdit Name="Cash" />
  <NumberEdit Name="CashTotal" />
  <XWSelectorEdit Name="Bank" />
  <NumberEdit Name="BankTotal" />
  <NumberEdit Name="Ticket" />
  <NumberEdit Name="YUTotal" />
  <HPanel Name="StoreMoneyCard" />
  <Button Name="btnStoreMoneyCard" />
  <NumberEdit Name="StoreMoneyCard_Value" />
  <Button Name="btnShowMoneyCardPayList" />
  <HPanel Name="ReturnTotal" />
  <Label Name="ReturnTotal_Label" />
  <NumberEdit Name="ReturnTotal_Value" />
  <HPanel Name="hpMenu3" />
  <HPanel Name="hpMenu2" />
  <HPanel Name="hpMenu20" />
  <HPanel Name="hpMenu21" />
  <Button Name="btnSaveDraft" Text="OnBillSave" />
  <HPanel Name="hpMenu22" />
  <Button Name="btnSaveStore" Text="OnBillSave" />
  <HPanel Name="hpMenu23" />
  <Button Name="btnLoadBill" Text="OnLoadBill" />
  <Button Name="btnLoadOrder" Text="OnLoadOrder" />
  <Button Name="btnLoadSourceBill" Text="OnLoadSourceBill" />
  <Button Name="btnInputVip" Text="OnInputVip" />
  <Button Name="btnImport" Text="OnImport" />
  <Button Name="btnOpenCashBox" />
  <HPanel Name="hpMenu29" />
  <Button Name="btnAccountSubject" Text="会计科目" />
  <HPanel Name="hpMenu30" />
  <Button Name="btnSendMessage" Text="OnSendMessage" />
  <Button Name="btnPrint" Text="PrintOnExecuteForReport is turned off only for the duration of the hidden button's click" />
  <XWPrintButton Name="btnPrintHidden" />
  <ReportAction Name="PrintObject" />
  <CloseButton Name="btnClose" />
</Form>
