<Form>
  <XWSelectorEdit Name="Btype" />
</Form>
