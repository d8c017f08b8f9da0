<Form>
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
  </XWGrid>
  <Button Name="__button1" Text="doFilter" />
  <Button Name="__button2" Text="doShowDetail" />
</Form>
