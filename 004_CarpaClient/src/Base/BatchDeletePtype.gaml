<Form>
  <XWGrid Name="grid" />
  <VPanel Name="btnVpanel" />
  <Button Name="__button1" Text="doAddPtype" />
  <Button Name="__button2" Text="doMovePtype" />
  <Button Name="__button3" Text="doBatchDelete" />
</Form>
