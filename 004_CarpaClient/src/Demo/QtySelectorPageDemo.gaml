<Form>
  <HiddenField Name="XChangeData" />
  <RadioButtonList Name="rblUnit" />
  <Label Name="lblUnit" />
  <DataGrid Name="grid">
    <NumberColumn Name="__卍grid卍numberColumn1" />
  </DataGrid>
  <Button Name="__button1" Text="Flattens the grid into one record per colour and size with a non-zero quantity" />
</Form>
