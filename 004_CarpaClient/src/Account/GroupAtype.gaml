<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="SelectAll" />
  <Button Name="__button2" Text="CancleAll" />
  <Button Name="__button3" Text="SelectOk" />
</Form>
