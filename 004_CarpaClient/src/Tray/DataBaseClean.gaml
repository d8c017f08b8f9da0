<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="DoAdd" />
  <Button Name="__button2" Text="DoModfly" />
  <Button Name="__button3" Text="DoDel" />
  <CancelButton Name="__cancelButton1" Text="DoCancel" />
</Form>
