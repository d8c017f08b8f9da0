<Form>
  <HiddenField Name="repname" DataField="repname" />
  <HiddenField Name="showItem" DataField="showItem" />
  <Label Name="lblTitle" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="Opens the condition dialog modally" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="ShowLine" Text="Opens the tree view for the selected row" />
  <Button Name="ShowDeatil" Text="明晰" />
</Form>
