<Form>
  <MemoEdit Name="ShowMsg" />
  <XWGrid Name="grid" />
  <ReportAction Name="voucher" />
  <Button Name="btnOk" Text="确定按钮事件" />
</Form>
