<Form>
  <ListView Name="listDesktop" />
  <Button Name="seach" Text="doSearch" />
  <Button Name="viewNews" Text="doViewNews" />
  <Button Name="viewRestore" Text="doViewRestore" />
  <Button Name="__button1" Text="doTakeItem" />
  <Button Name="__button2" Text="doTakeSequence" />
  <Button Name="__button3" Text="doIntegral" />
</Form>
