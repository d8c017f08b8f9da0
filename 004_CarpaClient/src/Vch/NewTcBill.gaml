<Form>
  <HiddenField Name="BillType" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="CheckIndex" />
  <HiddenField Name="Etypeobj" />
  <HiddenField Name="Ptypeobj" />
  <VPanel Name="BillHeader" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <TextEdit Name="BillName" />
  <DropDownEdit Name="TcBase" />
  <DropDownEdit Name="TcEtype" />
  <DropDownEdit Name="TcModes" />
  <XWSelectorEdit Name="Comment" />
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <CheckBox Name="Tc" Text="勾选提成时才有提成等级" />
  <CheckBox Name="SalesTC" />
  <CheckBox Name="BelowCost" />
  <Label Name="lbltcr" />
  <XWGrid Name="GridTcEtypeListTab">
    <RowDeleteColumn Name="__卍GridTcEtypeListTab卍rowDeleteColumn1" />
  </XWGrid>
  <Label Name="lblsj" />
  <XWGrid Name="GridTcUpListTab">
    <XWNumberColumn Name="__卍GridTcUpListTab卍xWNumberColumn1" />
  </XWGrid>
  <Label Name="lblsp" />
  <XWGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <RowDeleteColumn Name="__卍Grid卍rowDeleteColumn1" />
  </XWGrid>
  <Label Name="lblptype" />
  <XWGrid Name="GridTcRuleRegionListTab" />
  <HPanel Name="BillUp" />
  <Button Name="EtypeListSame" Text="所有提成人用当前提成人的商品明细" />
  <Button Name="PtypeListSame" Text="当前提成人的所有商品用当前商品的区间明细" />
  <Button Name="NewBill" Text="doNewBill" />
  <Button Name="VaildataDraft" Text="doVaildata" />
  <Button Name="DeleteBill" Text="doDeleteBill" />
  <Button Name="CheckBill" Text="审核" />
  <Button Name="ReturnCheckBill" Text="反审核" />
  <CloseButton Name="btnClose" />
</Form>
