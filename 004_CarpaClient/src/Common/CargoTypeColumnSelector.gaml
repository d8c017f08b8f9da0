<Form>
  <TextEdit Name="search" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
