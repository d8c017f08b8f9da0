<Form>
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="sBtype" />
  <Button Name="__button1" Text="统计" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnDetail" Text="分支机构明细" />
  <Button Name="btnLine" Text="图表" />
  <Button Name="btnMonth" Text="统计图表" />
  <Button Name="btnMx" Text="明细" />
  <Button Name="btnQtyMx" Text="数量明细" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
