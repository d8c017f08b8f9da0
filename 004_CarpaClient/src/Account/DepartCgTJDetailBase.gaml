<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="dfullname" />
  <HPanel Name="StypePanal" />
  <TextLabel Name="sfullname" DataField="sfullname" />
  <TextLabel Name="dealbfullname" DataField="dealbfullname" />
  <TextLabel Name="pfullname" DataField="pfullname" />
  <TextLabel Name="efullname" DataField="efullname" />
  <TextLabel Name="kfullname" DataField="kfullname" />
  <Label Name="Date" />
  <cc:RFGrid Name="grid">
    <Column DataField="pretotal" />
    <Column DataField="npretotal" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doShowBill" />
</Form>
