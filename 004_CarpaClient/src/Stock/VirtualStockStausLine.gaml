<Form>
  <HiddenField Name="ktypeid" DataField="ktypeid" />
  <HiddenField Name="showptypeinfo" DataField="showptypeinfo" />
  <HiddenField Name="ktypename" DataField="ktypename" />
  <HiddenField Name="ktypename1" />
  <HiddenField Name="stypeid" DataField="stypeid" />
  <Label Name="TitleLabel" />
  <TextLabel Name="strhint" />
  <TextLabel Name="pty" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <XWBaseInfoColumn DataField="typeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="ReportAction" />
  <HSpacer Name="printPannel" />
  <Button Name="btnHiddenZero" Text="隐藏零库存" />
  <Button Name="btnShowZero" Text="显示零库存" />
  <Button Name="__button1" Text="doSort" />
  <Button Name="__button2" Text="可销售库存分布" />
  <Button Name="__button3" Text="选择界面的仓库" />
  <Button Name="__button4" Text="doPtypeQuery" />
  <Button Name="BtnShowUnit" Text="doShowUnit" />
  <Button Name="__button5" Text="doDetail" />
  <Button Name="__button6" Text="可供销售详细" />
</Form>
