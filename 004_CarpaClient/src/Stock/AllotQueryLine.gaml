<Form>
  <HPanel Name="HPanel" />
  <TextLabel Name="startTime" />
  <TextLabel Name="endTime" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="进入查询明细页面" />
</Form>
