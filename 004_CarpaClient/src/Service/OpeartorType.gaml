<Form>
  <TextLabel Name="user" />
  <DropDownEdit Name="type" />
</Form>
