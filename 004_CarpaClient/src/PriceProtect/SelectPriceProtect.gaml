<Form>
  <HiddenField Name="billdate" DataField="billdate" />
  <HiddenField Name="BtypeId" />
  <HiddenField Name="BfullName" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="doView" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
