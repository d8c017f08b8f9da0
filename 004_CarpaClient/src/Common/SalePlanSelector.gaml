<Form>
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="btnFilter" Text="区域过滤" />
  <XWGrid Name="Grid" />
  <Button Name="btnSelect" Text="选择" />
</Form>
