<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="VoucherManage" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="__button1" Text="Makes the selected voucher word the default one" />
</Form>
