<Form>
  <MemoEdit Name="ReportContent" />
  <XWGrid Name="grid" />
  <Button Name="save" Text="Uploads the report text under the page's &quot;typename&quot;" />
</Form>
