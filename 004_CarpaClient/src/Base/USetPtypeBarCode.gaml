<Form>
  <XWGrid Name="grid">
    <TextColumn Name="__卍grid卍textColumn1" />
    <TextColumn DataField="barcode" />
  </XWGrid>
  <Button Name="__button1" Text="doSave" />
</Form>
