<Form>
  <Label Name="CerNumber" />
  <Label Name="SafeNumber" />
</Form>
