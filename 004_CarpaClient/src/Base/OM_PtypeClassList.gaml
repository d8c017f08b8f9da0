<Form>
  <HiddenField Name="parid" DataField="parid" />
  <HiddenField Name="enableEdit" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDelete" Text="Deletes the selected class" />
</Form>
