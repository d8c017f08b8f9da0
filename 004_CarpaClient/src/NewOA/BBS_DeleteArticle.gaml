<Form>
  <HiddenField Name="id" DataField="id" />
  <HiddenField Name="F" />
  <HiddenField Name="pid" DataField="pid" />
  <HiddenField Name="aid" DataField="aid" />
  <Button Name="btnOk" Text="DoDelete" />
</Form>
