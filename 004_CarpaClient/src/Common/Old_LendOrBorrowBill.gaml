<Form>
  <HiddenField Name="oldBillType" />
  <HiddenField Name="limitCost" />
  <DateEdit Name="startDate" DataField="startDate" />
  <DateEdit Name="endDate" DataField="endDate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stype" />
  <XWSelectorEdit Name="btypeid" DataField="btypeid" />
  <XWSelectorEdit Name="etypeid" DataField="etypeid" />
  <TextEdit Name="billcode" />
  <XWSelectorEdit Name="ptypeid" DataField="ptypeid" />
  <XWSelectorEdit Name="ktypeid" DataField="ktypeid" />
  <Button Name="btnSearch" Text="查询" />
  <XWSelectorEdit Name="areatypeid" DataField="areatypeid" />
  <XWSelectorEdit Name="checkeFullName" />
  <TextEdit Name="explain" />
  <TextEdit Name="comment" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="stypeid" />
  </XWGrid>
  <Button Name="btnConfirm" Text="确定" />
  <XWGrid Name="grid1" />
  <Button Name="btnConfirm1" Text="确定" />
</Form>
