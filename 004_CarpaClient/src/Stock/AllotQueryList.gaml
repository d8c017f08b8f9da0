<Form>
  <HiddenField Name="hETypeId" />
  <HiddenField Name="hKTypeId" />
  <HiddenField Name="hKTypeId1" />
  <TextLabel Name="startTime" />
  <TextLabel Name="endTime" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="doShowDetail" />
  <Button Name="__button3" Text="doShowLine" />
</Form>
