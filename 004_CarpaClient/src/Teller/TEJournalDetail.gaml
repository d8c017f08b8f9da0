<Form>
  <HiddenField Name="IsCash" />
  <HiddenField Name="Stype" />
  <HiddenField Name="StartTime" />
  <Label Name="Sfullname" />
  <Label Name="TeAtype" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="__button1" Text="doFilter" />
  <Button Name="Add" Text="Opens the edit page for a new entry" />
  <Button Name="Modify" Text="Editing is refused for day-summed rows" />
  <Button Name="Delete" Text="Deletion follows the same settled" />
  <Button Name="QueryVoucher" Text="查询清欠收息单据" />
  <Button Name="__button2" Text="doQueryGoodsBill" />
</Form>
