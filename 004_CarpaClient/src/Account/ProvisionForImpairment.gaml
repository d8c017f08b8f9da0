<Form>
  <XWSelectorEdit Name="StypeId" />
  <XWSelectorEdit Name="CardUserCode" />
  <XWSelectorEdit Name="CardFullName" />
  <Button Name="viewCard" Text="查看源卡片" />
  <NumberEdit Name="Total" />
  <NumberEdit Name="DepTotal" />
  <NumberEdit Name="DevalueReady" />
  <NumberEdit Name="NetValue" />
  <DateEdit Name="businessdate" DataField="businessdate" />
  <NumberEdit Name="ChangeDevalueReady" />
  <Button Name="OK" Text="确定" />
  <Button Name="btnVoucherView" Text="查看凭证" />
  <Button Name="btnVoucher" Text="生成凭证" />
</Form>
