<Form>
  <PageControl Name="tbControl" />
  <TabPage Name="tb1" />
  <XWGrid Name="grid1" />
  <Button Name="__button1" Text="数据录入" />
  <XWGrid Name="grid4" />
  <MemoEdit Name="AuditReasion" />
  <RadioButton Name="rad1" />
  <RadioButton Name="rad2" />
  <MemoEdit Name="auditexplain" DataField="auditexplain" />
  <Button Name="__button2" Text="审核处理" />
  <Button Name="__button3" Text="反审核" />
  <TabPage Name="tb2" />
  <VPanel Name="Info" />
  <Button Name="JieSuan" Text="doShowBalance" />
  <Button Name="btnUpFile" Text="DoUpFile" />
  <Label Name="ff" />
  <Run Name="bill" />
</Form>
