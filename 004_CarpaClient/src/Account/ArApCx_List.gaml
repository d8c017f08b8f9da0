<Form>
  <Label Name="lblTitle" />
  <TextLabel Name="cidfullname" />
  <XWGrid Name="grid">
    <Column DataField="arlimit" />
    <Column DataField="limitartotal" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="report" />
  <Button Name="__button1" Text="往来对象分类汇总" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="重置折线图" />
  <Button Name="__button3" Text="外币明细账" />
  <Button Name="__button4" Text="查询往来明细账" />
  <Button Name="btnHis" Text="显示明细历史查询条件" />
  <Button Name="__button5" Text="显示折线图" />
  <Button Name="__button6" Text="显示往来单位资料" />
  <Button Name="btnStypeDis" Text="分支类型分析" />
</Form>
