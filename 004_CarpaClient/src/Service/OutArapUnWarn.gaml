<Form>
  <Label Name="tableTitle" />
  <XWGrid Name="grid" />
  <Button Name="btnReset" Text="Resets the warning on the selected row" />
  <Button Name="btnDelay" Text="Postpones the selected row's warning to the date chosen in the delay dialog" />
</Form>
