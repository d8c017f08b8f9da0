<Form>
  <HiddenField Name="Stype" />
  <HiddenField Name="ID" />
  <HiddenField Name="AtypeCid" />
  <Label Name="Sfullname" />
  <DateEdit Name="BusinessDate" />
  <DropDownEdit Name="FSettleid" />
  <TextEdit Name="FSettleno" />
  <TextEdit Name="BusinessId" />
  <TextEdit Name="Banktellername" />
  <XWSelectorEdit Name="Teller" />
  <XWSelectorEdit Name="BankAccount" />
  <NumberEdit Name="FDebit" />
  <NumberEdit Name="FCredit" />
  <XWSelectorEdit Name="cid" DataField="cid" />
  <TextEdit Name="Rate" />
  <TextEdit Name="Summary" />
  <CheckBox Name="Continued" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
