<Form>
  <HiddenField Name="fullnameid" />
  <TextEdit Name="lbl_VoucherName" />
  <XWSelectorEdit Name="IsDebit" />
  <XWSelectorEdit Name="IsCredit" />
  <XWSelectorEdit Name="IsDebitOrCredit" />
  <XWSelectorEdit Name="IsNoDebit" />
  <XWSelectorEdit Name="IsNoCredit" />
  <XWSelectorEdit Name="IsNoDebitAndCredit" />
  <CheckBox Name="checkbox" />
  <Button Name="btnOk" Text="doOk" />
</Form>
