<Form>
  <HiddenField Name="billnumberid" DataField="billnumberid" />
  <XWGrid Name="grid">
    <Column DataField="billcode" />
    <Column DataField="billname" />
  </XWGrid>
  <HPanel Name="hpanel" />
  <Button Name="Search" Text="查询打印记录" />
  <Button Name="btnShowBill" Text="查看原始单据" />
  <CloseButton Name="btnClose" />
</Form>
