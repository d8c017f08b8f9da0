<Form xmlns:cc="CarpaClient.Controls">
  <TextLabel Name="stype" DataField="stype" />
  <TextLabel Name="OtherTotal" />
  <TextLabel Name="KaipiaoOtherTotal" />
  <cc:RFGrid Name="grid">
    <Column DataField="stypeid" />
    <TextColumn DataField="fullname" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="查看" />
  <Button Name="__button2" Text="详细" />
</Form>
