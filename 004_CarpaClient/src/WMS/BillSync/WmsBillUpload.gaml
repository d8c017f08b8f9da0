<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="ktypeFullName" />
  <SelectorEdit Name="sbillType" />
  <DropDownEdit Name="billstate" />
  <DropDownEdit Name="uploadstate" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnUploadBill" Text="Sends each selected bill once" />
  <Button Name="btnSyncBillInfo" Text="Fetches the current warehouse status for the selected bills" />
  <Button Name="btnCreateBill" Text="Only sales orders" />
</Form>
