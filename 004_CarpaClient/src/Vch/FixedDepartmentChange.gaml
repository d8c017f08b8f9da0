<Form>
  <HiddenField Name="ID" />
  <HiddenField Name="cardStypeId" />
  <HiddenField Name="InitialBusinessDate" />
  <HiddenField Name="voucherid" DataField="voucherid" />
  <XWSelectorEdit Name="Stype" />
  <Button Name="btnView" Text="doView" />
  <XWSelectorEdit Name="CardUserCode" />
  <XWSelectorEdit Name="CardFullName" />
  <XWSelectorEdit Name="oldDepartment" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="oldLocation" />
  <XWSelectorEdit Name="Location" />
  <XWSelectorEdit Name="OldDisAType" />
  <XWSelectorEdit Name="DisAType" />
  <DateEdit Name="BusinessDate" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="btnOk" Text="Validation order matters" />
  <Button Name="btnVoucherBill" Text="Creates a voucher for a bill that is already saved" />
  <Button Name="btnVoucherBillView" Text="查看凭证" />
</Form>
