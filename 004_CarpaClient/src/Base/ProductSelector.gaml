<Form>
  <HiddenField Name="list" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="doFilter" />
  <Button Name="__button2" Text="doBarcodeNotNull" />
  <Button Name="__button3" Text="doConfirm" />
</Form>
