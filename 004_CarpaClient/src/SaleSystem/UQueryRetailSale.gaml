<Form>
  <HPanel Name="BranchGroup" />
  <CheckBox Name="ifstop" />
  <CheckBox Name="ifxiaopiao" />
  <CheckBox Name="ifdraft" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <Button Name="__button1" Text="统计" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnLine" Text="查询某商品的某类单据明细帐" />
  <Button Name="btnCSMx" Text="查询某商品的某类单据明细帐" />
  <Button Name="btnMx" Text="显示明细" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
