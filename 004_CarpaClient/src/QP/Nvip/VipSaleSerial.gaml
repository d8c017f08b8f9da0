<Form>
  <HiddenField Name="stypeidhidden" />
  <HiddenField Name="sfullnamehidden" />
  <TextEdit Name="filter" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doSerialTrace" />
</Form>
