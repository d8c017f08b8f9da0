<Form>
  <XWGrid Name="grid" />
  <ReportAction Name="CouponAllotBillList" />
  <Button Name="btnFilter" Text="Opens the filter form modally and reloads the grid with its values when the user" />
  <Button Name="btnView" Text="Rechecks on the server that the bill still exists before showing it" />
  <Button Name="btnAdd" Text="Opens a new bill in an MDI window and refreshes the list after it is saved" />
  <Button Name="btnEdit" Text="Only draft bills" />
  <Button Name="btnDel" Text="Deletes a draft bill after confirmation" />
</Form>
