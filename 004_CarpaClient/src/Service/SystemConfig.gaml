<Form>
  <HiddenField Name="hdAssets" />
  <HiddenField Name="isOpen" />
  <HiddenField Name="isIfBillCode" />
  <HiddenField Name="isNoBillCode" />
  <HiddenField Name="isPassOneDay" />
  <VBlock Name="topBlockLarge" />
  <Label Name="lbl0" />
  <Label Name="lbl1" />
  <Label Name="lbl2" />
  <Label Name="lbl3" />
  <Label Name="lbl4" />
  <Label Name="lbl5" />
  <Label Name="lbl6" />
  <Label Name="lbl7" />
  <VSpacer Name="lbl8VSpacer" />
  <Label Name="lbl8" />
  <ImageButton Name="btnconfirm" />
  <VBlock Name="rightVBlock" />
  <PageControl Name="pcNav" />
  <VPanel Name="zths" />
  <CheckBox Name="stypeindependentopen" Text="DoStypeIndependentopen" />
  <CheckBox Name="ifuseproducedate" Text="是否启用生产日期" DataField="ifuseproducedate" />
  <CheckBox Name="aloneusebsys" Text="doChangeAloneUseBSys" />
  <CheckBox Name="ifusegoodsnumber" Text="是否启用批号" DataField="ifusegoodsnumber" />
  <Label Name="lblIfusegoodsnumber" />
  <CheckBox Name="ckLanvatoType" Text="是否启用品牌强制应收" />
  <HPanel Name="HpUseLanvatoType" />
  <DropDownEdit Name="LanvatoControlLineOfCredit" />
  <CheckBox Name="IfUseValidDate" Text="是否启用效期至" />
  <CheckBox Name="innerstypesaleralation" Text="doChangeInnerStypesaleRalation" />
  <CheckBox Name="mngcargospace" Text="doMngcargospace" />
  <CheckBox Name="useserviceproduct" Text="SelectedSP" />
  <LinkButton Name="downloadvoucher" />
  <CheckBox Name="AllowNegativeStock" Text="doAllowNegativeStock" />
  <Label Name="lblAllowNegativeStock" />
  <CheckBox Name="isfreeitem" Text="isfreeitemSave" DataField="isfreeitem" />
  <CheckBox Name="BtypeAll" />
  <CheckBox Name="BtypeAll1" />
  <CheckBox Name="isforeigncurrency" Text="isforeigncurrencySave" DataField="isforeigncurrency" />
  <CheckBox Name="AccountingType" Text="DoAccountingTypaChange" />
  <CheckBox Name="doubleunit" Text="doubleunitSave" DataField="doubleunit" />
  <CheckBox Name="ischangeunit" />
  <DropDownEdit Name="assets" />
  <VPanel Name="txhy" />
  <CheckBox Name="Sysmngserial" Text="doSysmngserialChange" />
  <CheckBox Name="SerialRelation" Text="doSerialRelationChange" />
  <CheckBox Name="mnglendserial" Text="doMngLendSerial" />
  <Label Name="__label1" />
  <VPanel Name="tzgn" />
  <CheckBox Name="ckNav" />
  <CheckBox Name="ckIndex" />
  <CheckBox Name="ckOA" />
  <CheckBox Name="isinvoice" Text="doChangeIsInvoice" />
  <VPanel Name="cbcssz" />
  <RadioButtonList Name="costing" DataField="costing" />
  <CheckBox Name="allowtbbillcostprice" Text="allowtbbillcostprice" />
  <VPanel Name="costdeliverycancalbillPanel" />
  <CheckBox Name="costdeliverycancalbill" />
  <CheckBox Name="allowczbillcostprice" />
  <CheckBox Name="countcostbybilldate" Text="doCountcostbybilldate" />
  <HPanel Name="HpIsUseAcSystem" />
  <CheckBox Name="independentoutprice" Text="doChangeIndependentoutprice" />
  <CheckBox Name="costpricechange" />
  <VPanel Name="xswssz" />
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
  <VPanel Name="djgssz" />
  <RadioButtonList Name="gridtype" DataField="gridtype" />
  <Label Name="lbltax" />
  <Label Name="lblall" />
  <HPanel Name="taxset" />
  <NumberEdit Name="alltaxrate" />
  <HPanel Name="discountset" />
  <NumberEdit Name="zekouvalue" />
  <VPanel Name="ldpz" />
  <CheckBox Name="saveinput" />
  <CheckBox Name="IfUseScan" />
  <CheckBox Name="serialselstockcheck" />
  <CheckBox Name="precollectcashisnegative" />
  <CheckBox Name="prepaycashisnegative" />
  <CheckBox Name="paymenforbill" Text="dopaymenforbill" />
  <CheckBox Name="paymentforptype" Text="dopaymentforptype" />
  <CheckBox Name="gatherbillmoneynotgtcomplete" Text="dogatherbillmoneynotgtcomplete" />
  <VPanel Name="djmxspsxsz" />
  <CheckBoxList Name="ckFilterPTypeCode" />
  <CheckBoxList Name="ckFilterPTypeName" />
  <VPanel Name="djhzyzdpz" />
  <CheckBox Name="ckBillGroup" Text="doClickBillGroup" />
  <HPanel Name="ckBuyBillGroup" />
  <CheckBox Name="buybillgroup_ktypeid" Text="doClickbillgroup" DataField="buybillgroup_ktypeid" />
  <CheckBox Name="buybillgroup_mngcargospace" Text="doClickbillgroup" />
  <CheckBox Name="buybillgroup_freeitem" />
  <CheckBox Name="buybillgroup_producedate" />
  <CheckBox Name="buybillgroup_validdate" />
  <CheckBox Name="buybillgroup_goodsnumber" />
  <CheckBox Name="buybillgroup_unit" />
  <CheckBox Name="buybillgroup_price" />
  <CheckBox Name="buybillgroup_discount" />
  <CheckBox Name="buybillgroup_tax" />
  <CheckBox Name="buybillgroup_status" />
  <HPanel Name="ckSaleBillGroup" />
  <CheckBox Name="salebillgroup_ktypeid" Text="doClickbillgroup" DataField="salebillgroup_ktypeid" />
  <CheckBox Name="salebillgroup_mngcargospace" Text="doClickbillgroup" />
  <CheckBox Name="salebillgroup_freeitem" />
  <CheckBox Name="salebillgroup_producedate" />
  <CheckBox Name="salebillgroup_validdate" />
  <CheckBox Name="salebillgroup_goodsnumber" />
  <CheckBox Name="salebillgroup_unit" />
  <CheckBox Name="salebillgroup_price" />
  <CheckBox Name="salebillgroup_discount" />
  <CheckBox Name="salebillgroup_tax" />
  <CheckBox Name="salebillgroup_status" />
  <HPanel Name="ckStockBillGroup" />
  <CheckBox Name="stockbillgroup_outktypeid" Text="doClickbillgroup" DataField="stockbillgroup_outktypeid" />
  <CheckBox Name="stockbillgroup_outmngcargospace" Text="doClickbillgroup" />
  <CheckBox Name="stockbillgroup_inktypeid" Text="doClickbillgroup" DataField="stockbillgroup_inktypeid" />
  <CheckBox Name="stockbillgroup_inmngcargospace" Text="doClickbillgroup" />
  <CheckBox Name="stockbillgroup_freeitem" />
  <CheckBox Name="stockbillgroup_producedate" />
  <CheckBox Name="stockbillgroup_validdate" />
  <CheckBox Name="stockbillgroup_goodsnumber" />
  <CheckBox Name="stockbillgroup_unit" Text="doClickbillgroup" DataField="stockbillgroup_unit" />
  <CheckBox Name="stockbillgroup_price" Text="doClickbillgroup" />
  <VPanel Name="jgzzdrsyzjz" />
  <VPanel Name="zdsjkz" />
  <DropDownEdit Name="drpLowSalePriceCheck" />
  <PasswordEdit Name="lowsalepricepassword" />
  <VPanel Name="zgjjkz" />
  <DropDownEdit Name="drpTopBuyPriceCheck" />
  <PasswordEdit Name="topbuypricepassword" />
  <VPanel Name="xsdjpzddxgpz" />
  <CheckBox Name="SaleOrderArLimit" />
  <CheckBox Name="allowautocreatsale" Text="allowautocreatsaleonchange" />
  <DropDownEdit Name="allowautocreatsaleitem" />
  <CheckBox Name="ckSaleOrderBillToPreOrGathBill_Pass" />
  <CheckBox Name="allowautocreatcombin" Text="allowautocreatcombinchange" />
  <DropDownEdit Name="allowautocreatcombinitem" />
  <CheckBox Name="ordertosalebillsave" />
  <CheckBox Name="checksaleqty" Text="Doordertosalebillaudit" />
  <DropDownEdit Name="controlsaleqty" />
  <CheckBox Name="ordertosalebillaudit" />
  <CheckBox Name="ckPTCombinOrderBillToPreOrGathBill_Pass" />
  <VPanel Name="xsdjpzqtpz" />
  <CheckBox Name="salebillnum" />
  <CheckBox Name="sharefee" />
  <CheckBox Name="invalidgoodsforbidsale" />
  <DropDownEdit Name="salebasecalcurule" />
  <VPanel Name="xsdjpztzgn" />
  <CheckBox Name="combinationproduct" Text="doChangecombinationproduct" DataField="combinationproduct" />
  <CheckBox Name="PosStart" Text="doChangePosState" />
  <CheckBox Name="RetailBankRateStart" />
  <CheckBox Name="userelectronweigh" Text="douserelectronweigh" />
  <CheckBox Name="isom" />
  <VPanel Name="cgdjpzddxgpz" />
  <CheckBox Name="allowautocreatbuy" Text="allowautocreatbuyonchange" />
  <DropDownEdit Name="allowautocreatbuyitem" />
  <CheckBox Name="ckBuyOrderBillToPreOrGathBill_Pass" />
  <CheckBox Name="ordertobuybillsave" />
  <CheckBox Name="ordertobuybillaudit" />
  <CheckBox Name="checkbuyqty" Text="Doordertobuybillaudit" />
  <DropDownEdit Name="controlbuyqty" />
  <VPanel Name="cgdjpzqtpz" />
  <DropDownEdit Name="buybasecalcurule" />
  <VPanel Name="ccysgldbdjpz" />
  <RadioButtonList Name="ifusepallotcostprice" />
  <DropDownEdit Name="checkPrice" />
  <HPanel Name="postransktypelimitPanel" />
  <CheckBox Name="postransktypelimit" />
  <HPanel Name="postransautodraftPanel" />
  <CheckBox Name="postransautodraft" />
  <HPanel Name="stypeinandstypeoutPanel" />
  <VPanel Name="ccysgltzgnpz" />
  <CheckBox Name="useonshelves" />
  <CheckBox Name="usepickgoods" Text="doChangePickGoods" />
  <CheckBox Name="usetransport" Text="doChangeUsetransport" />
  <CheckBox Name="usepostrans" Text="doPosTrans" />
  <CheckBox Name="isphysicalsstock" Text="doChangeisphysicalsstock" />
  <CheckBox Name="physicalsstocknegativestock" />
  <CheckBox Name="quotebillinstock" />
  <CheckBox Name="quotebilloutstock" />
  <CheckBox Name="isgreaterquotebillinstock" />
  <CheckBox Name="isgreaterquotebilloutstock" />
  <VPanel Name="ccysglxnkckz" />
  <CheckBox Name="isVirtualStock" Text="doChangeVirtualStock" />
  <VPanel Name="ccyypzkzdjlx" />
  <HPanel Name="xnkckzkzfs" />
  <CheckBox Name="kz1" />
  <CheckBox Name="kz2" />
  <RadioButtonList Name="rdVirtualstockmode" />
  <RadioButtonList Name="VirtualInventoryJudgment" />
  <VPanel Name="xnkckzdnlx" />
  <CheckBox Name="kz3" />
  <CheckBox Name="kz4" />
  <CheckBox Name="kz15" />
  <CheckBox Name="kz5" />
  <CheckBox Name="kz6" />
  <CheckBox Name="kz7" />
  <CheckBox Name="kz8" />
  <CheckBox Name="kz9" />
  <CheckBox Name="kz10" />
  <CheckBox Name="kz11" />
  <CheckBox Name="kz12" />
  <CheckBox Name="kz13" />
  <CheckBox Name="kz14" />
  <CheckBox Name="kz16" />
  <CheckBox Name="kz17" />
  <CheckBox Name="kz18" />
  <CheckBox Name="kz28" />
  <CheckBox Name="kz19" />
  <CheckBox Name="kz20" />
  <CheckBox Name="kz21" />
  <CheckBox Name="kz22" />
  <CheckBox Name="kz23" />
  <CheckBox Name="kz24" />
  <CheckBox Name="kz25" />
  <CheckBox Name="kz26" />
  <CheckBox Name="kz27" />
  <CheckBox Name="kz29" />
  <VBlock Name="dykz" />
  <CheckBox Name="oldprint" />
  <DropDownEdit Name="serialprintnum" />
  <VPanel Name="qtpzxtqjpz" />
  <CheckBox Name="equalentrycode" Text="允许条码重复" />
  <CheckBox Name="coderepeattip" Text="docoderepeattip" />
  <CheckBox Name="ifuseentrycodeext" Text="ifuseentrycodeext" />
  <CheckBox Name="bgtypeall" />
  <VPanel Name="qtpzdjqjpz" />
  <CheckBox Name="jscannotberedword" />
  <VPanel Name="qtpzxsdjpz" />
  <HPanel Name="hpAllowsaleswithoutcheckfreeitemstosave" />
  <CheckBox Name="ckAllowsaleswithoutcheckfreeitemstosave" />
  <CheckBox Name="ckEntrycodequaltoqtyforsale" />
  <Label Name="weightlable" />
  <CheckBox Name="vippriceset" />
  <CheckBox Name="weightpriceset" />
  <CheckBox Name="ckSaleBillCalculateTax" />
  <VPanel Name="qjpzcgdjpz" />
  <CheckBox Name="changedatecalculate" />
  <CheckBox Name="buybillnumusebilldate" />
  <HPanel Name="hpAllowpurchasewithoutcheckfreeitemstosave" />
  <CheckBox Name="ckAllowpurchasewithoutcheckfreeitemstosave" />
  <CheckBox Name="buybillprodateusebilldate" />
  <CheckBox Name="costpriceanomaly" />
  <CheckBox Name="ckEntrycodequaltoqtyforbuy" />
  <CheckBox Name="btypeunittrack" />
  <CheckBox Name="ckBuyBillCalculateTax" />
  <VPanel Name="qjpzzqtpz" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
</Form>
