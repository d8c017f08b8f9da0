<Form>
  <TextLabel Name="sfullname" DataField="sfullname" />
  <TextLabel Name="txtDate" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="__reportAction1" />
  <HSpacer Name="printPannel" />
  <Button Name="btnStype" Text="doShowStypeSelect" />
  <Button Name="btnSearchDate" Text="SearchDateClick" />
  <Button Name="__button1" Text="明细" />
  <Button Name="__button2" Text="doShowHistory" />
  <Button Name="btnToggleZero" Text="ToggleZeroClick" />
</Form>
