<Form>
  <TextEdit Name="QueryName" />
  <CheckBox Name="IsPublic" />
</Form>
