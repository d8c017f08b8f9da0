<Form>
  <HPanel Name="HPanel" />
  <TextLabel Name="strhint" />
  <XWGrid Name="grid">
    <Column DataField="price" />
    <Column DataField="total" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="过滤条件" />
  <Button Name="__button2" Text="双击" />
  <Button Name="__button3" Text="根据选择条件进行库存台账信息合并" />
  <Button Name="__button4" Text="单击" />
</Form>
