<Form>
  <TextLabel Name="sfullname" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="__reportAction1" />
  <Button Name="btnToggleZero" Text='Flips "hidezero" between 0 and 1 and sets the button caption to the opposite action' />
  <Button Name="btnItemLevel" Text="ItemLevelClick" />
</Form>
