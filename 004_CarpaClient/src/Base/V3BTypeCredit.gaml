<Form>
  <XWSelectorEdit Name="Btype" />
  <Button Name="btnRefresh" Text="doRefre" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
  </XWGrid>
  <ReportAction Name="btypecredit" />
  <HSpacer Name="hspcer" />
  <Button Name="btnModify" Text="“修改”按钮操作" />
  <Button Name="btnImport" Text="doImport" />
</Form>
