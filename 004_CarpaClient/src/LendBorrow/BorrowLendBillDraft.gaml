<Form xmlns:cc="CarpaClient.Controls">
  <CheckBox Name="selall" Text="doSelAll" />
  <cc:RFGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="Opens the query-conditions dialog and reloads the grid with the chosen parameters" />
  <Button Name="__button2" Text="doQuery" />
  <Button Name="__button3" Text="Opens the selected draft bill read-only and refreshes the list when the bill dialog is" />
  <Button Name="__button4" Text="Copies the selected lend/borrow bills into the bill type chosen in the CopyBillAction" />
  <Button Name="__button5" Text="Same as doCopy" />
  <Button Name="btnedit" Text="Opens the bill's own edit page for a draft that is neither awaiting audit nor approved" />
  <Button Name="btnBatchDelete" Text="Deletes the selected drafts after a permission check per row and a confirmation" />
  <Button Name="btnBatchPass" Text="Posts the selected drafts in one server call" />
</Form>
