<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <DateEdit Name="jhstartdate" />
  <DateEdit Name="jhenddate" />
  <DropDownEdit Name="Opid2" DataField="Opid2" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="Employee" />
  <DropDownEdit Name="Filter" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <Button Name="__button1" Text="统计" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="显示分类统计" />
  <Button Name="__button3" Text="显示明细统计" />
  <Button Name="__button4" Text="显示选中行的往来单位订单" />
</Form>
