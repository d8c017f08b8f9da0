<Form>
  <Label Name="leftChar" />
  <Label Name="recordcount" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <Label Name="rightChar" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="stypeid" />
  </XWGrid>
  <Button Name="__button1" Text="分配业绩" />
  <Button Name="__button2" Text="查看单据" />
  <Button Name="quickfp" Text="doQuickFp" />
  <Button Name="clearBtn" Text="doDelBill" />
  <XWGrid Name="gridmx" />
</Form>
