<Form>
  <MemoEdit Name="ReportContent" />
  <XWGrid Name="grid" />
  <Button Name="save" Text="doSave" />
</Form>
