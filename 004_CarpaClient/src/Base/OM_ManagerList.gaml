<Form>
  <Button Name="__button1" Text="doUser" />
  <Button Name="__button2" Text="doGZ" />
  <Button Name="__button3" Text="btnBannerPath" />
  <Button Name="__button4" Text="doRepeat opens the banner picture upload page" />
</Form>
