<Form>
  <Label Name="lHint" />
  <Label Name="leftBills" />
</Form>
