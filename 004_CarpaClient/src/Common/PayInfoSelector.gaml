<Form>
  <HiddenField Name="stypeid" DataField="stypeid" />
  <HiddenField Name="paytype" DataField="paytype" />
  <Label Name="searchtype" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
