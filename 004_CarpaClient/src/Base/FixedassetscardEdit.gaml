<Form>
  <HiddenField Name="cardid" />
  <HiddenField Name="BasisType" />
  <HiddenField Name="IfUsedByDepBillDraf" />
  <VPanel Name="pPrint" />
  <PageControl Name="pageControl" />
  <TabPage Name="tbBaseInfo" />
  <VPanel Name="baseinfo" />
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <XWSelectorEdit Name="stype" />
  <XWSelectorEdit Name="stype1" />
  <XWSelectorEdit Name="dtype" />
  <TextEdit Name="edType" />
  <XWSelectorEdit Name="categoryid" />
  <XWSelectorEdit Name="locationid" DataField="locationid" />
  <XWSelectorEdit Name="conditionid" />
  <DateEdit Name="inaccountdate" />
  <XWSelectorEdit Name="businesstypeid" />
  <NumberEdit Name="total" />
  <DropDownEdit Name="accurrency" />
  <NumberEdit Name="rate" />
  <NumberEdit Name="ftotal" />
  <NumberEdit Name="deptotal" />
  <NumberEdit Name="devalueready" />
  <NumberEdit Name="netvalue" />
  <NumberEdit Name="netsalvagerate" />
  <NumberEdit Name="netsalvage" DataField="netsalvage" />
  <XWSelectorEdit Name="Units" />
  <NumberEdit Name="qty" />
  <DropDownEdit Name="depreciationmean" />
  <NumberEdit Name="duryear" />
  <NumberEdit Name="durmonth" />
  <NumberEdit Name="depreciationmonth" />
  <NumberEdit Name="ExpectWork" />
  <NumberEdit Name="FinishWork" />
  <TextEdit Name="workunit" />
  <XWSelectorEdit Name="assertatypeid" />
  <XWSelectorEdit Name="depatypeid" />
  <XWSelectorEdit Name="disatypeid" />
  <XWSelectorEdit Name="devalueatypeid" />
  <TextEdit Name="barcode" />
  <MemoEdit Name="edComment" />
  <HPanel Name="otinfo" />
  <TextEdit Name="assetsstate" />
  <TextEdit Name="assetsStatename" />
  <TextLabel Name="efullname" />
  <TextLabel Name="operationdate" />
  <TabPage Name="otherBaseInfo" />
  <VPanel Name="otherpanel" />
  <XWGrid Name="grid">
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <SelectorColumn Name="__卍grid卍selectorColumn2" />
  </XWGrid>
  <XWPrintButton Name="print" />
  <HSpacer Name="printPannel" />
  <Button Name="btnOk" Text="保存" />
  <Button Name="btnOkadd" Text="保存" />
  <Button Name="btnadd" Text="doAdd" />
  <Button Name="btnmodify" Text="doModify" />
  <Button Name="btndel" Text="doDel" />
  <Button Name="AddBill" Text="doCreateAddBill" />
  <Button Name="DepBill" Text="重新生成折旧计划" />
  <CloseButton Name="closebtn" />
</Form>
