<Form>
  <Label Name="hint" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doConfig" />
  <Button Name="__button2" Text="doFilter" />
  <Button Name="__button3" Text="doShowDetail" />
</Form>
