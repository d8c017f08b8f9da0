<Form>
  <XWGrid Name="oaMail" />
</Form>
