<Form>
  <HiddenField Name="Stype" />
  <HiddenField Name="IsCash" />
  <HiddenField Name="VoucherPeriod" />
  <XWGrid Name="grid" />
  <Button Name="ShowVoucher" Text="doShowVoucher" />
  <CheckBox Name="ShowSelected" Text="过滤数据操作" />
  <Button Name="__button1" Text="单击确定按钮" />
</Form>
