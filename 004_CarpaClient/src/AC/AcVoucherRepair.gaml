<Form>
  <Label Name="lblHint" />
  <Label Name="strHint" />
</Form>
