<Form>
  <HiddenField Name="filter" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="showTimeSettings" />
  <Button Name="__button2" Text="loginTimeCopy" />
  <Button Name="__button3" Text="showFilter" />
</Form>
