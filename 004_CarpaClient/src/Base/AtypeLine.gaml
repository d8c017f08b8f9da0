<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" DataField="parid" />
  <HiddenField Name="type" DataField="type" />
  <Label Name="lblTitle" />
  <Label Name="lblType" />
  <XWGrid Name="grid">
    <Column DataField="typeid" />
  </XWGrid>
  <ReportAction Name="report" />
  <Button Name="btnView" Text="doView" />
  <Button Name="btnEdit" Text="doEdit" />
</Form>
