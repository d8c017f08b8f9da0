<Form>
  <Label Name="repLable" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doSort" />
  <Button Name="__button2" Text="doFilter" />
  <Button Name="__button3" Text="doShowHk" />
  <Button Name="__button4" Text="显示明细" />
</Form>
