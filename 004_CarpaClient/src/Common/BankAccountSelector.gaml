<Form>
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="btnFilter" Text="doFilter" />
  <XWGrid Name="Grid" />
  <Button Name="btnSelect" Text="doSelectClick" />
</Form>
