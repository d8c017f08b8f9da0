<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <Button Name="shownozero" Text="表格的过滤非零操作" />
  <Button Name="showzero" Text="表格的过滤全部操作" />
  <Button Name="__button1" Text="过滤操作表格明细" />
  <Button Name="setCredit" Text="信用额度设置" />
  <Button Name="__button2" Text="显示应收已收情况情况" />
  <Button Name="__button3" Text="显示应付已付情况" />
  <Button Name="__button4" Text="往来单位已收已付明细表" />
  <Button Name="__button5" Text="doShowTips" />
</Form>
