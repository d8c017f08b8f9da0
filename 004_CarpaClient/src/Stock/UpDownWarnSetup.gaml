<Form>
  <XWGrid Name="UpDownWarnGrid" />
</Form>
