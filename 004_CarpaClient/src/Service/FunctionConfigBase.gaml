<Form>
  <HiddenField Name="isOpen" />
  <PageControl Name="tab" />
  <RadioButtonList Name="gridtype" />
  <Label Name="lbltax" />
  <Label Name="lblall" />
  <HPanel Name="taxset" />
  <NumberEdit Name="alltaxrate" />
  <HPanel Name="discountset" />
  <NumberEdit Name="zekouvalue" />
  <CheckBox Name="printOrder" Text="Each print box" />
  <CheckBox Name="printDraft" Text="Each print box" />
  <CheckBox Name="printOrderSkip" />
  <CheckBox Name="printDraftSkip" />
  <CheckBox Name="IfUseScan" />
  <CheckBox Name="SaleOrderArLimit" />
  <CheckBox Name="Sysmngserial" Text="doSysmngserialChange" />
  <Label Name="__label1" />
  <CheckBox Name="SerialRelation" Text="doSerialRelationChange" />
  <CheckBox Name="mnglendserial" Text="doMngLendSerial" />
  <Label Name="__label2" />
  <CheckBox Name="ifusepentrycode" Text="The goods entry-code setting is saved with the others" />
  <CheckBox Name="ifuseparea" />
  <RadioButtonList Name="costing" DataField="costing" />
  <CheckBox Name="AllowNegativeStock" Text="doAllowNegativeStock" />
  <Label Name="lblAllowNegativeStock" />
  <CheckBox Name="BtypeAll" />
  <CheckBox Name="BtypeAll1" />
  <CheckBox Name="ifuseproducedate" Text="是否启用生产日期" DataField="ifuseproducedate" />
  <CheckBox Name="ifusegoodsnumber" Text="是否启用批号" DataField="ifusegoodsnumber" />
  <Label Name="lblIfusegoodsnumber" />
  <CheckBox Name="IfUseValidDate" Text="是否启用效期至" />
  <CheckBox Name="mngcargospace" Text="doMngcargospace" />
  <CheckBox Name="innerstypesaleralation" Text="doChangeInnerStypesaleRalation" />
  <CheckBox Name="invalidgoodsforbidsale" />
  <CheckBox Name="IfUseOM" />
  <CheckBox Name="IfUseSerialRelation" />
  <NumberEdit Name="VipBirthDayBj" />
  <Label Name="maxtext" />
  <CheckBox Name="PosStart" Text="doChangePosState" />
  <CheckBox Name="RetailBankRateStart" />
  <CheckBox Name="userelectronweigh" Text="douserelectronweigh" />
  <CheckBox Name="isom" />
  <HPanel Name="HPDZT" />
  <CheckBox Name="isdzt" />
  <HPanel Name="HPYFX" />
  <CheckBox Name="iscloud" />
  <CheckBox Name="iswd" />
  <CheckBox Name="isinvoice" Text="doChangeIsInvoice" />
  <CheckBox Name="stypeindependentopen" Text="DoStypeIndependentopen" />
  <CheckBox Name="useserviceproduct" Text="SelectedSP" />
  <LinkButton Name="downloadvoucher" />
  <CheckBox Name="ifuseentrycodeext" Text="ifuseentrycodeext" />
  <CheckBox Name="isfreeitem" Text="isfreeitemSave" DataField="isfreeitem" />
  <CheckBox Name="isforeigncurrency" Text="isforeigncurrencySave" DataField="isforeigncurrency" />
  <CheckBox Name="doubleunit" Text="doubleunitSave" DataField="doubleunit" />
  <CheckBox Name="ischangeunit" />
  <CheckBox Name="aloneusebsys" Text="doChangeAloneUseBSys" />
  <CheckBox Name="combinationproduct" Text="doChangecombinationproduct" DataField="combinationproduct" />
  <CheckBox Name="AccountingType" Text="DoAccountingTypaChange" />
  <CheckBox Name="ckLanvatoType" Text="是否启用品牌强制应收" />
  <HiddenField Name="hdAssets" />
  <DropDownEdit Name="assets" />
  <CheckBox Name="isphysicalsstock" Text="doChangeisphysicalsstock" />
  <CheckBox Name="physicalsstocknegativestock" />
  <CheckBox Name="quotebillinstock" />
  <CheckBox Name="quotebilloutstock" />
  <CheckBox Name="isgreaterquotebillinstock" />
  <CheckBox Name="isgreaterquotebilloutstock" />
  <RadioButtonList Name="template" />
  <RadioButtonList Name="postingparameter" />
  <Label Name="lblOpen5" />
  <RadioButtonList Name="voucherdatetype" />
  <CheckBox Name="IsUseBillMoneyDate" Text="The bills under Bills can be chosen only while the bill money date is used" />
  <VPanel Name="Bills" />
  <CheckBox Name="BuyBill" />
  <CheckBox Name="BuyBackBill" />
  <CheckBox Name="CommissionBillSTSH" />
  <CheckBox Name="CommissionBillSTJS" />
  <CheckBox Name="SaleBill" />
  <CheckBox Name="SaleBackBill" />
  <CheckBox Name="CommissionBillWTFH" />
  <CheckBox Name="CommissionBillWTJS" />
  <CheckBox Name="PayBill" />
  <CheckBox Name="GatheringBill" />
  <CheckBox Name="useonshelves" />
  <CheckBox Name="usepickgoods" Text="doChangePickGoods" />
  <CheckBox Name="usetransport" Text="doChangeUsetransport" />
  <CheckBox Name="allowtbbillcostprice" Text="allowtbbillcostprice" />
  <CheckBox Name="allowczbillcostprice" />
  <DropDownEdit Name="czbillcostcontroltype" />
  <CheckBox Name="costpricechange" />
  <CheckBox Name="countcostbybilldate" Text="doCountcostbybilldate" />
  <CheckBox Name="independentoutprice" Text="doChangeIndependentoutprice" />
  <SpinEdit Name="qty" DataField="qty" />
  <CheckBox Name="qtyNumberFormat" DataField="qtyNumberFormat" />
  <SpinEdit Name="price" DataField="price" />
  <CheckBox Name="priceNumberFormat" DataField="priceNumberFormat" />
  <SpinEdit Name="total" DataField="total" />
  <CheckBox Name="totalNumberFormat" DataField="totalNumberFormat" />
  <SpinEdit Name="discount" DataField="discount" />
  <CheckBox Name="discountNumberFormat" DataField="discountNumberFormat" />
  <SpinEdit Name="tax" DataField="tax" />
  <CheckBox Name="taxNumberFormat" DataField="taxNumberFormat" />
  <SpinEdit Name="exchangeRate" DataField="exchangeRate" />
  <CheckBox Name="exchangeRateNumberFormat" DataField="exchangeRateNumberFormat" />
  <SpinEdit Name="percentage" DataField="percentage" />
  <CheckBox Name="percentageNumberFormat" DataField="percentageNumberFormat" />
  <SpinEdit Name="translateRate" DataField="translateRate" />
  <CheckBox Name="translateRateNumberFormat" DataField="translateRateNumberFormat" />
  <Label Name="FrequencyTypeHpanel" />
  <RadioButtonList Name="FrequencyType" />
  <VPanel Name="FrequencyTypeSet" />
  <NumberEdit Name="Day_IndexPagereftime" />
  <NumberEdit Name="Time_IndexPagereftime" />
  <Button Name="V3Atype" Text="科目设置" />
  <Button Name="__button1" Text="财务参数" />
  <Button Name="mostconfig" Text="更多配置" />
  <HSpacer Name="showIn2s" />
  <Button Name="multistockconfig" Text="多仓库配置" />
  <Button Name="Sure" Text="save" />
  <PopupMenu Name="printDropDown" />
  <MenuItem Name="__menuItem1" Text="设置打印控制" />
  <MenuItem Name="__menuItem2" Text="打印记录查询" />
</Form>
