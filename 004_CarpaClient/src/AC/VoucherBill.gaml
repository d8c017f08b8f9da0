<Form>
  <HiddenField Name="BillType" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="PrintCount" />
  <HiddenField Name="Period" />
  <HiddenField Name="CashMoneyData" />
  <HiddenField Name="IfCheck" />
  <HiddenField Name="Audited" />
  <HiddenField Name="FChecked" />
  <HiddenField Name="OldStypeid" />
  <HiddenField Name="OldSfullname" />
  <HiddenField Name="AcEditSysVoucher" />
  <HiddenField Name="AcEditOtherVoucher" />
  <HiddenField Name="VoucherType" />
  <HiddenField Name="HasPeriod" />
  <HiddenField Name="OriginalFlowNo" />
  <HiddenField Name="OriginalVGId" />
  <HiddenField Name="Orders" />
  <HiddenField Name="last" DataField="last" />
  <HiddenField Name="next" DataField="next" />
  <HiddenField Name="BillFPeriod" />
  <HiddenField Name="IsCommission" />
  <Label Name="HeadTitle" />
  <TextLabel Name="Currperiod" />
  <DateEdit Name="BillDate" />
  <DropDownEdit Name="VGId" />
  <NumberEdit Name="FlowNo" />
  <XWSelectorEdit Name="Subsite" />
  <NumberEdit Name="AttachfileCount" />
  <XWSelectorEdit Name="FComment" />
  <XWGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
    <SelectorColumn Name="__卍Grid卍selectorColumn1" />
    <DropDownColumn Name="__卍Grid卍dropDownColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn3" />
    <DropDownColumn Name="__卍Grid卍dropDownColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn4" />
  </XWGrid>
  <TextLabel Name="total" DataField="total" />
  <TextLabel Name="lendtotal" DataField="lendtotal" />
  <TextLabel Name="loantotal" DataField="loantotal" />
  <TextLabel Name="totalUpper" />
  <TextLabel Name="SourceBill" />
  <TextLabel Name="Original" />
  <TextLabel Name="exchangerate" DataField="exchangerate" />
  <TextLabel Name="Standard" />
  <TextLabel Name="AidFoot" />
  <TextLabel Name="Checker" />
  <TextLabel Name="Teller" />
  <TextLabel Name="Accounting" />
  <TextLabel Name="Review" />
  <TextLabel Name="Maker" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <XWMenuButton Name="BillAssistant" Text="DoDropDownMenuClick" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="btnMarkError" Text="标错" />
  <MenuItem Name="btnDelete" Text="删除" />
  <MenuItem Name="btnAudited" Text="doAudited" />
  <MenuItem Name="btnReAduited" Text="doReAduited" />
  <MenuItem Name="btnCheck" Text="复核" />
  <MenuItem Name="btnReCheck" Text="反复核" />
  <MenuItem Name="btnPostAccount" Text="记账" />
  <MenuItem Name="btnRePostAccount" Text="反记账" />
  <MenuItem Name="btnWriteOff" Text="冲凭证" />
  <MenuItem Name="btnCanceled" Text="作废" />
  <MenuItem Name="btnReCanceled" Text="反作废" />
  <MenuItem Name="Source" Text="查看原单" />
  <Button Name="Modify" Text="修改" />
  <Button Name="RefrenceTemp" Text="引出模板" />
  <Button Name="InvokerTemp" Text="调用模板" />
  <Button Name="Find" Text="定位凭证" />
  <Button Name="CashMoney" Text="现金流量" />
  <Button Name="Left" Text="上张/下张" />
  <Button Name="Right" Text="doRight" />
  <Button Name="BillAdd" Text="新建" />
  <Button Name="VaildataSave" Text="保存" />
  <Button Name="SaveToAdd" Text="保存并刷新" />
  <Button Name="MakePriceLevel" Text="金额找平" />
</Form>
