<Form>
  <TextEdit Name="schemeName" />
</Form>
