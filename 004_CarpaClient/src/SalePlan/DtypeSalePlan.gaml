<Form>
  <HiddenField Name="timeid" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="printgird" />
  <Button Name="addPlan" Text="doAddPlan" />
  <Button Name="planifuse" Text="Toggles a plan between enabled and disabled based on the text the grid shows for" />
  <Button Name="__button1" Text="doModify" />
  <Button Name="__button2" Text="doDelPlan" />
</Form>
