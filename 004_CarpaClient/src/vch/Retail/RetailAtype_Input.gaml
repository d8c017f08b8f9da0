<Form>
  <XWGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <Column DataField="total" />
  </XWGrid>
  <Button Name="__button1" Text="DoOk" />
</Form>
