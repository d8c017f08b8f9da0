<Form>
  <CheckBox Name="isShowAgain" />
  <Button Name="__button1" Text="The download is started without waiting" />
  <Button Name="__button2" Text="doFormClose" />
</Form>
