<Form>
  <HiddenField Name="checkValue" />
  <HiddenField Name="vouchertype" DataField="vouchertype" />
  <HiddenField Name="BillType" DataField="BillType" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="BillState" Text="doBillState" />
  <Button Name="OldBill" Text="doShowBill" />
  <Button Name="btnRedWord" Text="Red-word reversal of a posted bill" />
  <Button Name="btnHiddenZero" Text="doHiddenZeroQty" />
  <Button Name="btnShowRedWord" Text="doShowRedWord" />
  <Button Name="btnCreateVoucher" Text="doCreateVoucher" />
  <Button Name="btnCreateVoucherOneByOne" Text="doCreateVoucherOneByOne" />
  <Button Name="btnpsys" Text="Accepts a store delivery bill" />
  <Button Name="btnpsth" Text="Returns goods on a store delivery bill" />
  <Button Name="btnAllDel" Text="btnAllDel" />
  <Button Name="btnAuditing" Text="btnAuditing" />
  <Run Name="bill" />
</Form>
