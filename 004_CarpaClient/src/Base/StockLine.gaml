<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" DataField="parid" />
  <XWGrid Name="grid" />
  <Button Name="btnView" Text="doView" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDelete" Text="After a delete the parent id is reset from the first remaining row" />
</Form>
