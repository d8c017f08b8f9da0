<Form>
  <BarcodePrint Name="barcodePrint" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
  </XWGrid>
  <VPanel Name="btnVpanel" />
  <Button Name="__button1" Text="选择固定资产  doSelectFixed" />
  <Button Name="__button2" Text="删除 doDelete" />
  <Button Name="__button3" Text="刷新 doRefresh" />
  <Button Name="__button4" Text="打印设置 doPrintSet" />
  <Button Name="__button5" Text="打印 doPrint" />
</Form>
