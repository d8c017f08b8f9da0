<Form>
  <HPanel Name="SearchPnl" />
  <TextEdit Name="txtSearch" />
  <Button Name="__button1" Text="DoSelect" />
  <XWGrid Name="List" />
  <Button Name="__button2" Text="doOk" />
</Form>
