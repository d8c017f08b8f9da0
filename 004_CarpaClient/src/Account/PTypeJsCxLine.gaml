<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doFilter" />
  <Button Name="__button2" Text="doShowDetail" />
</Form>
