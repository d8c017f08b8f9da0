<Form>
  <HiddenField Name="lblStypeId" />
  <Label Name="lblTitle" />
  <TextLabel Name="typePath" />
  <XWGrid Name="grid">
    <Column DataField="deleted" />
    <Column DataField="atid" />
  </XWGrid>
  <ReportAction Name="AssetBusinessType" />
  <Button Name="btnStypeChange" Text="状态改变 事件" />
  <Button Name="btnView" Text="查看对应 审核模板" />
  <Button Name="btnSave" Text="保存事件" />
</Form>
