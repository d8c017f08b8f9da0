<Form>
  <XWGrid Name="grid" />
  <VPanel Name="btnVpanel" />
  <Button Name="__button1" Text="doAddBtype" />
  <Button Name="__button2" Text="doMoveBtype" />
  <Button Name="__button3" Text="doBatchDelete" />
</Form>
