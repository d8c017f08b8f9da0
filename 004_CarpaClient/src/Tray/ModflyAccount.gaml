<Form>
  <HiddenField Name="cid" />
  <TabPage Name="tb1" />
  <HiddenField Name="tname" DataField="tname" />
  <HiddenField Name="edition" />
  <TextEdit Name="dbname" DataField="dbname" />
  <TextEdit Name="version" DataField="version" />
  <TextEdit Name="ztcode" DataField="ztcode" />
  <TextEdit Name="ztname" DataField="ztname" />
  <DropDownEdit Name="drpEditon" />
  <TabPage Name="tb2" />
  <TextEdit Name="fullname" DataField="fullname" />
  <TextEdit Name="usercode" />
  <TextEdit Name="person" />
  <TextEdit Name="telandaddress" />
  <TextEdit Name="tel1" />
  <TextEdit Name="postcode" />
  <TextEdit Name="taxnumber" />
  <TextEdit Name="bank" />
  <TextEdit Name="bankandacount" />
  <MemoEdit Name="comment" />
  <TabPage Name="tb3" />
  <TextEdit Name="bwbcode" DataField="bwbcode" />
  <TextEdit Name="bwbcodefullname" DataField="bwbcodefullname" />
  <TextEdit Name="yearname" />
  <TextEdit Name="monthname" />
  <Button Name="btnSetAcPeriod" Text="设置会计期间" />
  <CheckBox Name="aloneusebsys" />
  <VPanel Name="VpanHESUAN" />
  <CheckBox Name="isfreeitem" Text="[不使用库存属性]选项" />
  <CheckBox Name="isforeigncurrency" />
  <CheckBox Name="useDouble" />
  <TabPage Name="tb4" />
  <SpinEdit Name="qty" />
  <CheckBox Name="qtyNumberFormat" />
  <SpinEdit Name="price" />
  <CheckBox Name="priceNumberFormat" />
  <SpinEdit Name="total" />
  <CheckBox Name="totalNumberFormat" />
  <SpinEdit Name="discount" />
  <CheckBox Name="discountNumberFormat" />
  <SpinEdit Name="tax" />
  <CheckBox Name="taxNumberFormat" />
  <SpinEdit Name="exchangeRate" />
  <CheckBox Name="exchangeRateNumberFormat" />
  <SpinEdit Name="percentage" />
  <CheckBox Name="percentageNumberFormat" />
  <SpinEdit Name="translateRate" />
  <CheckBox Name="translateRateNumberFormat" />
  <Button Name="btnDownStep" Text="下一步" />
  <Button Name="btnUpStep1" Text="上一步" />
  <Button Name="btnDownStep2" Text="下一步2" />
  <Button Name="btnUpStep3" Text="上一步3" />
  <Button Name="btnDownStep1" Text="This handler moves from tb4 to tb3" />
  <Button Name="btnUpStep2" Text="DoUpStep2" />
  <Button Name="btnSave" Text="保存" />
  <CloseButton Name="btnClose" />
</Form>
