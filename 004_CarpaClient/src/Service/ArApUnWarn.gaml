<Form>
  <Label Name="tableTitle" />
  <XWGrid Name="grid" />
  <Button Name="btnReset" Text="重新设置" />
  <Button Name="btnDelay" Text="延期" />
</Form>
