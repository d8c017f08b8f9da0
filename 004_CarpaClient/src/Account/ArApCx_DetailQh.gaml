<Form>
  <Label Name="lblTitle" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <Label Name="pretext" />
  <Label Name="pretotal" DataField="pretotal" />
  <Label Name="npretext" />
  <Label Name="npretotal" DataField="npretotal" />
  <Label Name="cfullname" DataField="cfullname" />
  <XWGrid Name="grid">
    <Column DataField="zlye" />
    <Column DataField="nzlye" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="report" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="btnHiddenZero" Text="隐藏零值" />
  <Button Name="btnShowZero" Text="显示零值" />
  <Button Name="btnNext" Text="doShowBill" />
  <Button Name="btnDelNo" Text="删除组号" />
  <Button Name="btnSetNo" Text="设置组号" />
  <Button Name="btnSort" Text="组号排序" />
  <Button Name="btnDz" Text="维护对帐说明" />
</Form>
