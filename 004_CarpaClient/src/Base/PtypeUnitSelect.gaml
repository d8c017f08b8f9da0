<Form>
  <XWGrid Name="grid" />
  <Button Name="Add" Text="doAdd" />
  <Button Name="Mod" Text="doMod" />
  <Button Name="Del" Text="doDel" />
  <Button Name="Confirm" Text="doConfirm" />
</Form>
