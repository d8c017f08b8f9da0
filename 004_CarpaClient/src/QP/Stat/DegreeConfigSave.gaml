<Form>
  <HiddenField Name="isOpen" />
  <HiddenField Name="isIfBillCode" />
  <HiddenField Name="isNoBillCode" />
  <HiddenField Name="isPassOneDay" />
  <PageControl Name="tab" />
  <CheckBox Name="salebillnum" />
  <CheckBox Name="ordertosalebillaudit" />
  <CheckBox Name="checksaleqty" Text="Doordertosalebillaudit" />
  <DropDownEdit Name="controlsaleqty" />
  <CheckBox Name="sharefee" />
  <CheckBox Name="allowautocreatsale" Text="allowautocreatsaleonchange" />
  <DropDownEdit Name="allowautocreatsaleitem" />
  <CheckBox Name="ckSaleOrderBillToPreOrGathBill_Pass" />
  <DropDownEdit Name="salebasecalcurule" />
  <CheckBox Name="allowautocreatcombin" Text="allowautocreatcombinchange" />
  <DropDownEdit Name="allowautocreatcombinitem" />
  <CheckBox Name="ckPTCombinOrderBillToPreOrGathBill_Pass" />
  <Label Name="weightlable" />
  <CheckBox Name="vippriceset" />
  <CheckBox Name="weightpriceset" />
  <Label Name="description" />
  <HPanel Name="hpAllowsaleswithoutcheckfreeitemstosave" />
  <CheckBox Name="ckAllowsaleswithoutcheckfreeitemstosave" />
  <CheckBox Name="costpriceanomaly" />
  <CheckBox Name="ordertobuybillaudit" />
  <CheckBox Name="checkbuyqty" Text="Doordertobuybillaudit" />
  <DropDownEdit Name="controlbuyqty" />
  <CheckBox Name="allowautocreatbuy" Text="allowautocreatbuyonchange" />
  <DropDownEdit Name="allowautocreatbuyitem" />
  <CheckBox Name="ckBuyOrderBillToPreOrGathBill_Pass" />
  <DropDownEdit Name="buybasecalcurule" />
  <HPanel Name="hpAllowpurchasewithoutcheckfreeitemstosave" />
  <CheckBox Name="ckAllowpurchasewithoutcheckfreeitemstosave" />
  <RadioButtonList Name="ifusepallotcostprice" />
  <DropDownEdit Name="checkPrice" />
  <NumberEdit Name="hfday" DataField="hfday" />
  <CheckBox Name="jscannotberedword" />
  <CheckBox Name="gatherbillmoneynotgtcomplete" Text="dogatherbillmoneynotgtcomplete" />
  <CheckBox Name="paymenforbill" Text="dopaymenforbill" />
  <CheckBox Name="paymentforptype" Text="dopaymentforptype" />
  <CheckBoxList Name="ckFilterPTypeCode" />
  <CheckBoxList Name="ckFilterPTypeName" />
  <CheckBox Name="ckNav" />
  <CheckBox Name="ckIndex" />
  <CheckBox Name="ckOA" />
  <CheckBox Name="__checkBox1" Text="With the default address ticked the CRM address is not entered" />
  <TextEdit Name="crmUrl" />
  <CheckBox Name="equalentrycode" Text="允许条码重复" />
  <CheckBox Name="coderepeattip" Text="docoderepeattip" />
  <CheckBox Name="saveinput" />
  <CheckBox Name="precollectcashisnegative" />
  <CheckBox Name="prepaycashisnegative" />
  <TextEdit Name="smsAccount" />
  <PasswordEdit Name="smsPwd" />
  <Button Name="__button1" Text="短信账号连接测试" />
  <NumberEdit Name="doccapacity" />
  <CheckBox Name="btypeunittrack" />
  <CheckBox Name="changedatecalculate" />
  <CheckBox Name="buybillnumusebilldate" />
  <CheckBox Name="buybillprodateusebilldate" />
  <DropDownEdit Name="drpLowSalePriceCheck" />
  <PasswordEdit Name="lowsalepricepassword" />
  <DropDownEdit Name="drpTopBuyPriceCheck" />
  <PasswordEdit Name="topbuypricepassword" />
  <CheckBox Name="isVirtualStock" Text="doChangeVirtualStock" />
  <CheckBox Name="kz1" />
  <CheckBox Name="kz2" />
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
  <RadioButtonList Name="rdVirtualstockmode" />
  <RadioButtonList Name="VirtualInventoryJudgment" />
  <TextEdit Name="billcodeindex" />
  <DropDownEdit Name="billcodedateseparator" />
  <DropDownEdit Name="flowlen" />
  <RadioButtonList Name="flowset" />
  <RadioButtonList Name="billcodecreatetime" />
  <RadioButtonList Name="IfBillCode" />
  <CheckBox Name="noBillCode" />
  <CheckBox Name="alertbillcoderepeat" />
  <CheckBox Name="alertbillcodechange" />
  <CheckBox Name="passoneday" />
  <CheckBox Name="billcodeallowrepeat" Text="The repeated-code alert applies only where repeated bill codes are allowed" />
  <TabPage Name="TabBillHeadControl" />
  <DropDownEdit Name="ddlHead" />
  <PageControl Name="billHeadTab" />
  <TabPage Name="billHead_Sale" />
  <Button Name="saleOrderBillHead" Text="Shows the head fields of the bill whose button was pressed" />
  <Button Name="saleOutStockBillHead" Text="Shows the head fields of the bill whose button was pressed" />
  <Button Name="sendPtypeBillHead" Text="Shows the head fields of the bill whose button was pressed" />
  <Button Name="combinationSaleOrderHead" Text="Shows the head fields of the bill whose button was pressed" />
  <Button Name="combinationSaleHead" Text="Shows the head fields of the bill whose button was pressed" />
  <TabPage Name="billHead_Buy" />
  <Button Name="buyOrderBillHead" Text="Shows the head fields of the bill whose button was pressed" />
  <Button Name="buyInStockBillHead" Text="Shows the head fields of the bill whose button was pressed" />
  <Button Name="appraisalInstockBillHead" Text="Shows the head fields of the bill whose button was pressed" />
  <TabPage Name="billHead_Stock" />
  <Button Name="disassembleBillHead" Text="Shows the head fields of the bill whose button was pressed" />
  <TabPage Name="billHead_Repair" />
  <Button Name="RepairReceiveBill" Text="Shows the head fields of the bill whose button was pressed" />
  <Button Name="RepairSelfBill" Text="Shows the head fields of the bill whose button was pressed" />
  <Button Name="RepairGetBackBill" Text="Shows the head fields of the bill whose button was pressed" />
  <Button Name="RepairChangeBill" Text="Shows the head fields of the bill whose button was pressed" />
  <Button Name="RepairSendBil" Text="Shows the head fields of the bill whose button was pressed" />
  <Button Name="RepairSendBackBill" Text="Shows the head fields of the bill whose button was pressed" />
  <Button Name="RepairCallBill" Text="Shows the head fields of the bill whose button was pressed" />
  <Button Name="RepairGoToBill" Text="Shows the head fields of the bill whose button was pressed" />
  <Button Name="RepairAllotInBill" Text="Shows the head fields of the bill whose button was pressed" />
  <Button Name="RepairAllotOutBill" Text="Shows the head fields of the bill whose button was pressed" />
  <Button Name="RepairAllotBill" Text="Shows the head fields of the bill whose button was pressed" />
  <XWGrid Name="billHeadGrid">
    <MultiSelectColumn Name="__卍billHeadGrid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button2" Text="save" />
</Form>
