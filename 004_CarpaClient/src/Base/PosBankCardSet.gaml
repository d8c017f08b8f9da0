<Form>
  <DropDownEdit Name="SetType" />
  <XWSelectorEdit Name="BankCard" />
  <XWSelectorEdit Name="Cash" />
  <XWSelectorEdit Name="Alipay" />
  <XWSelectorEdit Name="WxPay" />
  <XWSelectorEdit Name="gbtype" />
  <DropDownEdit Name="PassType" />
  <Button Name="btnOk" Text="doOk" />
</Form>
