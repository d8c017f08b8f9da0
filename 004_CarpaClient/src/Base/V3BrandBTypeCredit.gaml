<Form>
  <XWSelectorEdit Name="Btype" />
  <XWSelectorEdit Name="Lanvato" />
  <Button Name="btnRefresh" Text="刷新" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
  </XWGrid>
  <ReportAction Name="btypecredit" />
  <HSpacer Name="hspcer" />
  <Button Name="btnModify" Text="修改" />
  <Button Name="btnImport" Text="导入" />
</Form>
