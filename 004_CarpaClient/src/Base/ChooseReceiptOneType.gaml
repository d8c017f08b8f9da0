<Form>
  <HiddenField Name="Billtype" />
  <HiddenField Name="Billtypename" />
  <TextEdit Name="Filter" DataField="Filter" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doYes" />
</Form>
