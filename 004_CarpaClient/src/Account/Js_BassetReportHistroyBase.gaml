<Form>
  <TextLabel Name="sfullname" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="__reportAction1" />
  <Button Name="btnToggleZero" Text="ToggleZeroClick" />
  <Button Name="btnItemLevel" Text="ItemLevelClick" />
</Form>
