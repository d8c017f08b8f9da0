<Form>
  <Label Name="tableTitle" />
  <XWGrid Name="grid" />
  <Button Name="btnReset" Text="Resets the warning on the selected row" />
  <Button Name="btnDelay" Text="Opens the delay dialog and sends the reset only when that dialog raises Ok" />
</Form>
