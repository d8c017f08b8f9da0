<Form>
  <HiddenField Name="tag" DataField="tag" />
  <HiddenField Name="hstate" DataField="hstate" />
  <HiddenField Name="tablename" />
  <TextEdit Name="serial" />
  <DropDownEdit Name="state" DataField="state" />
</Form>
