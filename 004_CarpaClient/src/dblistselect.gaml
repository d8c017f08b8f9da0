<Form>
  <DataGrid Name="grid">
    <TextColumn Name="__卍grid卍textColumn1" />
    <TextColumn Name="__卍grid卍textColumn2" />
  </DataGrid>
  <Button Name="__button1" Text="doClick" />
</Form>
