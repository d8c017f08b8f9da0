<Form>
  <Button Name="__button1" Text="doShowPrice1" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
