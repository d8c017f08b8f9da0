<Form>
  <XWGrid Name="GridDa" />
  <RadioButtonList Name="Rad" />
</Form>
