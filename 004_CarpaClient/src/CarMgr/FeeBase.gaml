<Form>
  <HiddenField Name="enableEdit" DataField="enableEdit" />
  <Label Name="titleLable" />
  <XWGrid Name="grid" />
  <ReportAction Name="report" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnCopyNew" Text="doReplicate" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDelete" Text="doDelete" />
  <TextEdit Name="edUsercode" />
</Form>
