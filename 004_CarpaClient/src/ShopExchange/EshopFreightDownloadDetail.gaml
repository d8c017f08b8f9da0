<Form>
  <HiddenField Name="list" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="DoQuery" />
  <Button Name="__button2" Text="DoMakeLocalOrder" />
</Form>
