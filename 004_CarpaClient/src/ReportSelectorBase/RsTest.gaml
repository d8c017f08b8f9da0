<Form>
  <XWSelectorEdit Name="BeyondYearScheme" />
</Form>
