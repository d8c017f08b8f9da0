<Form>
  <DropDownEdit Name="beginCatalog" />
  <DropDownEdit Name="endCatalog" />
  <Button Name="__button1" Text="DoReadme_Click" />
  <Button Name="__button2" Text="DoMove_Click" />
</Form>
