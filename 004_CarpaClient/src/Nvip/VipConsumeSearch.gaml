<Form>
  <CheckBox Name="hidejf" />
</Form>
