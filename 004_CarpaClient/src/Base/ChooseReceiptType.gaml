<Form>
  <HiddenField Name="Billtype" />
  <HiddenField Name="Billtypename" />
  <Label Name="titlelable" />
  <TextEdit Name="Filter" DataField="Filter" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doAll" />
  <Button Name="__button3" Text="doYes" />
</Form>
