<Form>
  <HiddenField Name="filter" />
  <Label Name="Driver" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doFilter" />
  <Button Name="__button2" Text="Reads the inserted key's id and level through the browser ActiveX driver" />
  <Button Name="__button3" Text="clearBind" />
  <Button Name="__button4" Text="enableBind" />
  <Button Name="__button5" Text="disableBind" />
</Form>
