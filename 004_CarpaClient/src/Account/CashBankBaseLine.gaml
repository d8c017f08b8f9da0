<Form>
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="双击" />
</Form>
