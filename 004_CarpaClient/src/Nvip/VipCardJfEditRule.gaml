<Form>
  <MemoEdit Name="rule" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="确认修改" />
</Form>
