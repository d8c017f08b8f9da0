<Form>
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sDtype" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sEtype" />
  <DropDownEdit Name="iPriceType" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <DropDownEdit Name="qtytype" />
  <DropDownEdit Name="OpTypeID" />
  <DropDownEdit Name="OpID" />
  <Button Name="__button1" Text="查询" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="店铺销售明细" />
  <Button Name="__button3" Text="查看出售明 细" />
  <Button Name="__button4" Text="双击查询销售量明细" />
  <Button Name="__button5" Text="调销售明细" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
