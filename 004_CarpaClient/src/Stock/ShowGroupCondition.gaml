<Form>
  <RadioButtonList Name="root" />
</Form>
