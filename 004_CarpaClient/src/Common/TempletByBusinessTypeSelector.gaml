<Form>
  <HiddenField Name="BusinessType" />
  <TextEdit Name="Search" DataField="Search" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
