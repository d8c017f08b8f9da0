<Form>
  <XWGrid Name="DiyBillIndexMrg" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="printgird" />
  <Button Name="__button1" Text="The Ok handler is attached after ExecuteModal and refreshes the grid with the query" />
  <Button Name="__button2" Text="doShowDetail" />
  <Button Name="__button3" Text="查看操作历史" />
  <Button Name="btnModify" Text="Does nothing when no row is selected" />
  <Button Name="btnDel" Text="Order" />
</Form>
