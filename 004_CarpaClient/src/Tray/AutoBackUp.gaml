<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="bflag 0 opens the plan editor in add mode with a default name dated today" />
  <Button Name="__button2" Text="bflag 1 opens edit mode with the selected row's fields copied into the page parameters" />
  <Button Name="__button3" Text="DoDel" />
  <CancelButton Name="__cancelButton1" Text="DoCancel" />
</Form>
