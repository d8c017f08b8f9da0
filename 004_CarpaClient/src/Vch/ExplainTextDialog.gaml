<Form>
  <MemoEdit Name="explaintxt" />
  <XWGrid Name="grid" />
  <ReportAction Name="printaction" />
  <Button Name="save" Text="doSave" />
</Form>
