<Form>
  <XWGrid Name="grid" />
  <Button Name="btnbatchSendEmail" Text="Builds one mailto link holding every selected recipient" />
  <Button Name="btnPower" Text="Opens the per-person rights list as an MDI page for the selected operator" />
  <Button Name="btnEmail" Text="Opens the email editor for the selected employee's typeid and reloads the grid after OK" />
  <Button Name="btnSearchEm" Text="Filters the grid down to one employee picked in a modal dialog and clears any department" />
  <Button Name="btnSearchDe" Text="Filters by department" />
</Form>
