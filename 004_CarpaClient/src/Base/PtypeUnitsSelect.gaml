<Form>
  <HiddenField Name="SelectList" />
  <HiddenField Name="typeid" />
  <HiddenField Name="fullname" DataField="fullname" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="Mod" Text="doMod" />
  <Button Name="Del" Text="doDel" />
  <Button Name="Confirm" Text="doConfirm" />
</Form>
