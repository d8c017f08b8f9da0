<Form>
  <XWSelectorEdit Name="Stype" />
  <Button Name="btnOk" Text="Saves a vacation period" />
</Form>
