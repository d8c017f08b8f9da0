<Form>
  <HiddenField Name="enableEdit" DataField="enableEdit" />
  <Label Name="titleLable" />
  <XWGrid Name="grid" />
  <ReportAction Name="report" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAddNew" Text="If a row is selected" />
  <Button Name="btnCopyNew" Text="With nothing selected this becomes a plain add" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDelete" Text="doDelete" />
  <TextEdit Name="edPlatenumber" />
</Form>
