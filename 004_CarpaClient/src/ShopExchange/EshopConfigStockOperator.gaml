<Form>
  <XWGrid Name="gridk">
    <MultiSelectColumn Name="__卍gridk卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="doUpload" />
</Form>
