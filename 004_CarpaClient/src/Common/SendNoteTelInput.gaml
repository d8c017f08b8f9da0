<Form>
  <TextEdit Name="tBname" />
  <TextEdit Name="tel" />
  <Button Name="__button1" Text="An empty name or phone box is still sent as an empty text value" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doOK" />
</Form>
