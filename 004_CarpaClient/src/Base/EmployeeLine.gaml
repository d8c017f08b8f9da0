<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" />
  <XWGrid Name="grid">
    <Column DataField="tichengrate" />
  </XWGrid>
  <Button Name="btnView" Text="doView" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btndelete" Text="doDelete" />
</Form>
