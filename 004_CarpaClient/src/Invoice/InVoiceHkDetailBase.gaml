<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="type" DataField="type" />
  <TextLabel Name="stype" DataField="stype" />
  <cc:RFGrid Name="grid">
    <Column DataField="stypeid" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="发票 开票" />
  <Button Name="__button2" Text="添加双击事件" />
</Form>
