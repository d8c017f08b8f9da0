<Form>
  <HiddenField Name="XChangeData" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
  </XWGrid>
  <NumberEdit Name="price" />
  <Button Name="__button1" Text="Flattens the grid into one line per colour and size with a non-zero quantity" />
</Form>
