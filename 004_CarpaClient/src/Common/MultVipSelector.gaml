<Form>
  <HiddenField Name="typeid" />
  <HiddenField Name="fullname" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="doConfirm" />
</Form>
