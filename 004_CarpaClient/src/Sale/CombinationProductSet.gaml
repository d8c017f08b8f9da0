<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="DoFilter" />
  <Button Name="__button2" Text='Opening the bill page without "billnumberid" starts a new template' />
  <Button Name="__button3" Text="DoEdit" />
  <Button Name="__button4" Text="DoBatchStop" />
  <Button Name="__button5" Text="DoBatchStart" />
  <Button Name="__button6" Text="DoBatchAudit" />
  <Button Name="__button7" Text="DoBatchReverseAudit" />
  <Button Name="__button8" Text="DoBatchDelete" />
</Form>
