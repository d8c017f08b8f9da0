<Form>
  <HiddenField Name="Stype" />
  <HiddenField Name="ID" />
  <HiddenField Name="IsCash" />
  <HiddenField Name="AtypeCid" />
  <Label Name="StypeName" />
  <DateEdit Name="BusinessDate" />
  <XWSelectorEdit Name="TeVoucher" />
  <XWSelectorEdit Name="BankAccount" />
  <Label Name="BankAccountNo" />
  <XWSelectorEdit Name="TeAtype" />
  <XWSelectorEdit Name="cid" DataField="cid" />
  <TextEdit Name="Rate" />
  <XWSelectorEdit Name="Teller" />
  <DropDownEdit Name="FSettleid" />
  <TextEdit Name="FSettleno" />
  <NumberEdit Name="FDebit" />
  <NumberEdit Name="FCredit" />
  <TextEdit Name="Summary" />
  <CheckBox Name="Continued" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
